/*
 * Destroys each object passed to Patten20Effect. Once the score reaches the clear score, it hides
 * the canvas and the target, then fades the head, body and leg out in about 0.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten40_2Effect : MonoBehaviour {
    public SpriteRenderer _HeadSpriteRender;
    public SpriteRenderer _BodySpriteRender;
    public SpriteRenderer _LegSpriteRender;
    public GameObject _Patten20Canvas;
    public SpriteRenderer _TargetSpriterender;
    public CScoreController _ScoreController;

    public void Patten20Effect(GameObject col) {
        // The colliding object is removed on every hit, even before the level is cleared.
        Destroy(col);
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore) {
            StartCoroutine(FadeOut());
            _Patten20Canvas.SetActive(false);
            // The target is hidden at once with alpha 0, while the body parts fade out.
            _TargetSpriterender.color = new Vector4(1f, 1f, 1f, 0f);
        }
    }

    IEnumerator FadeOut() {
        float alpha = 1;
        while (alpha > 0) {
            alpha -= 0.1f;

            _HeadSpriteRender.color = new Vector4(1f, 1f, 1f, alpha);
            _BodySpriteRender.color = new Vector4(1f, 1f, 1f, alpha);
            _LegSpriteRender.color = new Vector4(1f, 1f, 1f, alpha);
            yield return new WaitForSeconds(0.01f);
        }
    }

}
