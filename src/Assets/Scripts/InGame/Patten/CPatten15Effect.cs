/*
 * Fades the object's own sprite when hit and restores full alpha when it is re-enabled. Because
 * the renderer is cached in Start, the first OnEnable finds it null and skips the reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten15Effect : MonoBehaviour
{
    SpriteRenderer _spriteRenderer;
    void Start()
    {
        _spriteRenderer = GetComponent<SpriteRenderer>();

    }

    public void PattenEffect(GameObject col)
    {
        StartCoroutine(FadeOut());
    }
    private void OnEnable()
    {
        if (_spriteRenderer != null)
        {
            _spriteRenderer.color = new Vector4(1, 1, 1, 1);
        }
    }
    IEnumerator FadeOut()
    {
        float time = 1;
        while (time > 0)
        {
            time -= 0.1f;
            _spriteRenderer.color = new Vector4(1, 1, 1, time);
            yield return new WaitForSeconds(0.05f);
        }
    }

}
