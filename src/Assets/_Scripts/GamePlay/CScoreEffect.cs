/*
 * Score popup whose text shows the integer passed to ShowScoreText.
 */
using UnityEngine;
using UnityEngine.UI;

public class CScoreEffect : MonoBehaviour
{
    public Text _ScoreText;
    public Animator _ScoreAni;

    public void ShowScoreText(int score)
    {
        _ScoreText.text = score.ToString();
    }
}
