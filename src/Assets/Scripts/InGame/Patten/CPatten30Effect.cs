/*
 * Fades out the head, body, leg and target sprites, and the optional count text, once the score
 * reaches the clear score. The alpha drops by 0.1 every 0.05 s, about half a second in all.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CPatten30Effect : MonoBehaviour {
    public CScoreController _ScoreController;
    public SpriteRenderer _HeadSp;
    public SpriteRenderer _BodySp;
    public SpriteRenderer _LegSp;
    public SpriteRenderer _TargetSp;
    public Text _CountText;

    public void PattenEffect(GameObject col) {
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore) {
            StartCoroutine(FadeOut());
        }
    }
    IEnumerator FadeOut() {
        float alpha = 1;
        while (alpha > 0) {


            alpha -= 0.1f;
            // The count text is optional, so it is the only field checked for null.
            if (_CountText != null) {
                _CountText.color = new Vector4(1f, 1f, 1f, alpha);
            }

            _HeadSp.color = new Vector4(1f, 1f, 1f, alpha);
            _BodySp.color = new Vector4(1f, 1f, 1f, alpha);
            _LegSp.color = new Vector4(1f, 1f, 1f, alpha);
            _TargetSp.color = new Vector4(1f, 1f, 1f, alpha);

            yield return new WaitForSeconds(0.05f);
        }
    }
}
