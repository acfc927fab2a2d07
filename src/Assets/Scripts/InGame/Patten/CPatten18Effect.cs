/*
 * Caches the object's SpriteRenderer in Start and lets callers lift it above other sprites by
 * sorting order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten18Effect : MonoBehaviour
{
    /// <summary>
    /// 패턴18 팩터
    /// </summary>

    SpriteRenderer _SpriteRender;
    public GameObject _Patten18;
    // Start is called before the first frame update
    void Start()
    {
        _SpriteRender = GetComponent<SpriteRenderer>();
    }
    public void SpriteRendererOver()
    {
        // Sprites with a lower sortingOrder in the same layer are drawn beneath this one. A call
        // made before Start would find the cached renderer still null.
        _SpriteRender.sortingOrder = 4;
    }
    public void Patten18Effect()
    {
    }

    IEnumerator FadeOut()
    {
        float time = 1;

        while (time > 0)
        {
            time -= 0.1f;
            _SpriteRender.color = new Vector4(_SpriteRender.color.r, _SpriteRender.color.g, _SpriteRender.color.b, time);
            yield return new WaitForSeconds(0.02f);
        }
        _Patten18.SetActive(false);
        
    }
}
