/*
 * Keeps the hit countdown for pattern 10. It starts at one hundredth of the clear score, so 500
 * gives 5, and drops by one per hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CC_Patten10 : MonoBehaviour {
    public float Patten10Score;
    public Text _Patten10ScoreText;
    public CC_ScoreController _ScoreController;
    public CC_LimitController _LimitController;
    public Animator _Patten10ScoreAni;

    void Start () {
        Patten10ScoreReset();
    }
	
    public void Patten10ScoreReset()
    {
        // The text must hold an integer. The animation plays only when the value changes.
        var LastScore = int.Parse(_Patten10ScoreText.text);
        Patten10Score = _ScoreController.ClearScore *0.01f;
        _ScoreController.CurrentScore = 0;
        _Patten10ScoreText.text = Patten10Score.ToString();

        if (Patten10Score != LastScore)
        {
            _Patten10ScoreAni.Play("ImPact");
        }
    }

    public void Patten10ScoreBackUp()
    {
        Patten10Score = _ScoreController.ClearScore * 0.01f;
        _Patten10ScoreText.text = Patten10Score.ToString();
    }

    public void Patten10ScoreUpdate()
    {
        Debug.Log("ㅁㅁㅁㅁ");
        Patten10Score--;
        _Patten10ScoreText.text = Patten10Score.ToString();
    }
}
