/*
 * On a hit, destroys the hit object. Once CurrentScore reaches ClearScore, it also fades the head,
 * body, leg and target sprites to transparent.
 */
using UnityEngine;
using System.Collections;

public class CPatten101Effect : MonoBehaviour
{

    public CScoreController _ScoreController;

    public SpriteRenderer _HeadSpriteRender;
    public SpriteRenderer _BodySpriteRender;
    public SpriteRenderer _LegSPriteRender;
    public SpriteRenderer _TargetSpriteRender;

    public void PattenEffect(GameObject col)
    {
        // The null check lets callers pass no object; the score check below still runs.
        if (col != null)
        {
            Destroy(col.gameObject);
        }


        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
        {
            StartCoroutine(FadeOut());
        }

    }

    /// <summary>
    /// Alpha starts at 1 and drops by 0.1 every 0.05 seconds, so the fade takes about ten steps,
    /// roughly half a second. The colour is reset to white, so only alpha is left varying and any
    /// tint is overwritten.
    /// </summary>
    IEnumerator FadeOut()
    {
        float f = 1; 
        while (f > 0)
        {
            f -= 0.1f;
            _HeadSpriteRender.color = new Vector4(1, 1, 1, f);
            _BodySpriteRender.color = new Vector4(1, 1, 1, f);
            _LegSPriteRender.color = new Vector4(1, 1, 1, f);
            _TargetSpriteRender.color = new Vector4(1, 1, 1, f);
            yield return new WaitForSeconds(0.05f);

        }
    }

}
