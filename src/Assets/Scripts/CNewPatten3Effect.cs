/*
 * Handles a pattern-3 hit: plays Out, destroys the player object, waits half a second, and picks
 * the next target if the score is still below ClearScore.
 */
using UnityEngine;
using System.Collections;

public class CNewPatten3Effect : MonoBehaviour
{

    public CNewPatten3 _NewPatten3;
    public CScoreController _ScoreController;
    public Animator _NewPatten3Ani;
    public void PattenEffect(GameObject Player)
    {
        StartCoroutine(Patten3SizeDownEffect(Player));
    }

    IEnumerator Patten3SizeDownEffect(GameObject Player)
    {
        _NewPatten3Ani.Play("Out");
        Destroy(Player);
        yield return new WaitForSeconds(0.5f);
        // The score is read after the wait, so the hit that reaches ClearScore stops any new
        // target from being picked.
        if (_ScoreController.CurrentScore < _ScoreController.ClearScore)
        {
            _NewPatten3.UpdatePatten3Target();
        }

    }

}
