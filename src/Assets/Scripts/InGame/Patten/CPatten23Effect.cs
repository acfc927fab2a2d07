/*
 * On a call to Patten8Effects it destroys every "Player"-tagged object and fades the six body
 * parts and its own sprite, without checking the score. The object is left active. OnEnable
 * restores full alpha on every part, but only once _TargetRender has been cached by Start, so the
 * reset applies on the second and later enables.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten23Effect : MonoBehaviour {
    public SpriteRenderer _Head;
    public SpriteRenderer _Body;
    public SpriteRenderer _Front_LeftLeg;
    public SpriteRenderer _Front_RightLeg;
    public SpriteRenderer _Back_LeftLeg;
    public SpriteRenderer _Back_RightLeg;
    SpriteRenderer _TargetRender;
    private void Start()
    {
        _TargetRender = GetComponent<SpriteRenderer>();
    }
    public void Patten8Effects()
    {
        GameObject[] objs = GameObject.FindGameObjectsWithTag("Player");
        foreach (GameObject obj in objs)
        {
            Destroy(obj);
        }
        StartCoroutine(FadeOut());
    }
    private void OnEnable()
    {
        // Null before Start has run. Because the six body-part resets sit inside this check, they
        // are skipped on the first enable too.
        if (_TargetRender != null)
        {
            _TargetRender.color = new Vector4(1, 1, 1, 1);
            _Head.color = Vector4.one;
            _Body.color = Vector4.one;
            _Front_LeftLeg.color = Vector4.one;
            _Front_RightLeg.color = Vector4.one;
            _Back_LeftLeg.color = Vector4.one;
            _Back_RightLeg.color = Vector4.one;
        }
    }
    /// <summary>
    /// The fade ends with alpha near zero. Nothing is destroyed, so the re-enable reset in OnEnable
    /// is what makes the body visible again.
    /// </summary>
    IEnumerator FadeOut()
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
            _TargetRender.color = new Vector4(1, 1, 1, time);
            yield return new WaitForSeconds(0.05f);
        }
    }
}
