/*
 * On a call to Patten8Effects it removes all "Player"-tagged objects and fades three renderers,
 * with no score check. The object is not destroyed, so OnEnable restores full alpha when it is
 * re-enabled. _TargetRender is assigned in Start, which runs after the first OnEnable, so the
 * target is reset only from the second enable on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten13Effect : MonoBehaviour {
    public SpriteRenderer _SpriteRender;
    public SpriteRenderer _BodyRender;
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
        // _BodyRender is reset only when _SpriteRender is set, so the two are expected to be
        // assigned together.
        if(_SpriteRender != null)
        {
            _SpriteRender.color = new Vector4(1, 1, 1, 1);
            _BodyRender.color = new Vector4(1, 1, 1, 1);
        }
        if(_TargetRender != null)
        {
            _TargetRender.color = new Vector4(1, 1, 1, 1);
        }
    }
    /// <summary>
    /// The fade stops near zero alpha and leaves the object active and invisible until it is
    /// re-enabled.
    /// </summary>
    IEnumerator FadeOut()
    {
        float time = 1;
        while (time > 0)
        {
            time -= 0.1f;
            _SpriteRender.color = new Vector4(1, 1, 1, time);
            _TargetRender.color = new Vector4(1, 1, 1, time);
            _BodyRender.color = new Vector4(1, 1, 1, time);
            yield return new WaitForSeconds(0.05f);
        }
    }
}
