/*
 * Counts the shots left for a countdown pattern, starting at a tenth of the clear score and shown
 * as text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPatten10 : MonoBehaviour
{
    public float Patten10Score; //남은 횟수 (마지막 한발은 50점)
    public Text _Patten10ScoreText;
    public CScoreController _ScoreController;

    void Start()
    {
        Patten10ScoreReset();
    }

    public void Patten10ScoreReset()
    {
        // ClearScore 100 gives 10; 105 gives 10.5.
        Patten10Score = _ScoreController.ClearScore * 0.1f;
        _Patten10ScoreText.text = Patten10Score.ToString();
    }

    public void Patten10ScoreUpdate()
    {
        Patten10Score--;
        _Patten10ScoreText.text = Patten10Score.ToString();
    }
}
