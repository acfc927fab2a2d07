/*
 * Clears the pattern once the score has reached the clear score. The targets are hidden at once,
 * while the head, body, tail and background fade out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten17Effect : MonoBehaviour
{
    /// <summary>
    /// 패턴 17번 팩터
    /// </summary>
    public SpriteRenderer _BackGroundSpriteRender;
    public SpriteRenderer _HeadSpriteRender;
    public SpriteRenderer _BodySpriteRender;
    public SpriteRenderer _TailSpriteRender;
    public CScoreController _ScoreController;
    public SpriteRenderer[] _Patten17Targets;

    public void Patten8Effects()
    {
        // Below ClearScore nothing changes, so a hit that comes too early leaves the pattern
        // untouched.
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
        {
            StartCoroutine(FadeOut());
            for(int i=0;i<_Patten17Targets.Length;i++)
                _Patten17Targets[i].color = new Vector4(1, 1, 1, 0);
        }
    }

    IEnumerator FadeOut()
    {
        Debug.Log("패턴17 FadeOut!!");
        float time = 1;
        
        while (time > 0)
        {
            time -= 0.1f;
            _HeadSpriteRender.color = new Vector4(1, 1, 1, time);
            _BodySpriteRender.color = new Vector4(1, 1, 1, time);
            _TailSpriteRender.color = new Vector4(1, 1, 1, time);
            _BackGroundSpriteRender.color = new Vector4(1, 1, 1, time);
            // The step is 0.01 seconds, so this fade runs about five times faster than the
            // 0.05-second fades used elsewhere.
            yield return new WaitForSeconds(0.01f);
        }
    }
}
