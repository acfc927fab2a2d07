/*
 * Stops a moving body and fades it out on a hit, then destroys the object. The score controller is
 * looked up by the "GameManager" object name in Start. The movement reference gates everything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten14Effect : MonoBehaviour {
    CScoreController _ScoreController;

    public SpriteRenderer _Head;
    public SpriteRenderer _Body;
    public SpriteRenderer _Front_LeftLeg;
    public SpriteRenderer _Front_RightLeg;
    public SpriteRenderer _Back_LeftLeg;
    public SpriteRenderer _Back_RightLeg;
    public SpriteRenderer _TargetSpriterRender;

    public CPatten4Movement _Patten4Movement;

    void Start()
    {
        _ScoreController = GameObject.Find("GameManager").GetComponent<CScoreController>();
    }

    public void PattenEffect(GameObject col)
    {
        // Without a movement component nothing happens, not even the fade, so the body stays
        // visible.
        if (_Patten4Movement == null)
        {
            return;
        }
        // Zero speed freezes the body in place for the whole fade.
        _Patten4Movement._movespeed = 0;

        FadeOut();
    }

    public void FadeOut()
    {
        StartCoroutine(FadeOutCoroutine());
    }

    /// <summary>
    /// Seven renderers lose 0.1 alpha every 0.05 seconds, and the object is destroyed once alpha
    /// passes zero.
    /// </summary>
    IEnumerator FadeOutCoroutine()
    {
        float time = 1;
        while (time > 0)
        {
            time -= 0.1f;
            _Head.color = new Vector4(1, 1, 1, time);
            _Body.color = new Vector4(1, 1, 1, time);
            _Front_LeftLeg.color = new Vector4(1, 1, 1, time);
            _Front_RightLeg.color = new Vector4(1, 1, 1, time);
            _Back_LeftLeg.color = new Vector4(1, 1, 1, time);
            _Back_RightLeg.color = new Vector4(1, 1, 1, time);
            _TargetSpriterRender.color = new Vector4(1, 1, 1, time);
            yield return new WaitForSeconds(0.05f);
        }
        Destroy(this.gameObject);
    }
}
