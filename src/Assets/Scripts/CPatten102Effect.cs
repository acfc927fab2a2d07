/*
 * On a hit, destroys the hit object. Once the clear score is reached it fades the head, body and
 * legs, hides the Patten20 canvas, and makes the target sprite transparent at once instead of
 * fading it.
 */
using UnityEngine;
using System.Collections;

public class CPatten102Effect : MonoBehaviour
{
    public SpriteRenderer _HeadSpriteRender;
    public SpriteRenderer _BodySpriteRender;
    public SpriteRenderer _LegSpriteRender;

    public GameObject _Patten20Canvas;
    public SpriteRenderer _TargetSpriterender;
    public CScoreController _ScoreController;
	public void PattenEffect(GameObject col)
    {
        // The object is destroyed unconditionally, so callers must pass one.
        Destroy(col);

        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
        {
            StartCoroutine(FadeOut());
            _Patten20Canvas.SetActive(false);
            _TargetSpriterender.color = new Vector4(1, 1, 1, 0);

        }

    }

    /// <summary>
    /// Uses the same 0.1 alpha steps but waits 0.01 seconds each, so the fade lasts about a tenth
    /// of a second. Each step also takes at least one frame.
    /// </summary>
    IEnumerator FadeOut()
    {
        float f = 1;
        while (f > 0)
        {
            f -= 0.1f;
            _HeadSpriteRender.color = new Vector4(1, 1, 1, f);
            _BodySpriteRender.color = new Vector4(1, 1, 1, f);
            _LegSpriteRender.color = new Vector4(1, 1, 1, f);
            yield return new WaitForSeconds(.01f);

        }
    }

}
