using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CPattenFadeOut : MonoBehaviour {

    //패턴 전체 페이드 아웃 후 끄기
    public void PattenFadeOut()
    {
        StartCoroutine(PattenFadeOutCoroutine());
    }

    IEnumerator PattenFadeOutCoroutine()
    {
        //패턴 안의 모든 스프라이트
        List<SpriteRenderer> renders = new List<SpriteRenderer>();
        FindSpriteRenders(transform, renders);

        Color[] colors = new Color[renders.Count];
        for (int i = 0; i < renders.Count; i++)
        {
            colors[i] = renders[i].color;
        }

        float alpha = 1.0f;
        while (alpha > 0.0f)
        {
            alpha -= 0.1f;
            for (int i = 0; i < renders.Count; i++)
            {
                if (renders[i] != null)
                {
                    renders[i].color = new Color(colors[i].r, colors[i].g, colors[i].b, colors[i].a * alpha);
                }
            }
            yield return new WaitForSeconds(0.02f);
        }

        gameObject.SetActive(false);

        //다시 켜질 때를 위해 원래 색으로
        for (int i = 0; i < renders.Count; i++)
        {
            if (renders[i] != null)
            {
                renders[i].color = colors[i];
            }
        }
    }

    void FindSpriteRenders(Transform parent, List<SpriteRenderer> renders)
    {
        SpriteRenderer render = parent.GetComponent<SpriteRenderer>();
        if (render != null)
        {
            renders.Add(render);
        }
        foreach (Transform child in parent)
        {
            FindSpriteRenders(child, renders);
        }
    }
}
