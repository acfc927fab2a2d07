/*
 * Shows a countdown derived from the challenge clear score and removes the text once it reaches
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CC_PattenCount : MonoBehaviour
{

    public Text _CountText;
    public CC_ScoreController _ScoreController;


    float Count;

    void Start()
    {
        // One tenth of ClearScore: 50 gives 5, which reaches 0 after five UpdateCountScore calls.
        Count = _ScoreController.ClearScore*0.1f;
        _CountText.text = Count.ToString();
    }

    public void UpdateCountScore()
    {
        Count -= 1f;
        _CountText.text = Count.ToString();
        if(Count <= 0)
        {
            Destroy(_CountText.gameObject);
        }

    }
    
}
