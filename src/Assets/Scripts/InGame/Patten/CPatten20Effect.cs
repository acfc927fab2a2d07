/*
 * Always destroys the object that hit. Only at or above the clear score does it hide the canvas
 * and the target and fade the background renderers. The second background is optional.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten20Effect : MonoBehaviour
{
    /// <summary>
    /// 패턴20번 팩터
    /// </summary>
    public SpriteRenderer _BackGroundSpriteRender;
    public SpriteRenderer _BackGroundSpriteRender2;
    public GameObject _Patten20Canvas;
    public SpriteRenderer _TargetSpriterender;
    public CScoreController _ScoreController;
    public void Patten20Effect(GameObject col)
    {
        Destroy(col);
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
        {
            StartCoroutine(FadeOut());
            _Patten20Canvas.SetActive(false);
            _TargetSpriterender.color = new Vector4(1, 1, 1, 0);
        }
    }

    IEnumerator FadeOut()
    {
        float time = 1;

        while (time > 0)
        {
            time -= 0.1f;
            _BackGroundSpriteRender.color = new Vector4(1, 1, 1, time);
            // The null check lets scenes leave the second background unassigned.
            if(_BackGroundSpriteRender2 != null)
            {
                _BackGroundSpriteRender2.color = new Vector4(1, 1, 1, time);
            }
            yield return new WaitForSeconds(0.01f);
        }
    }
}
