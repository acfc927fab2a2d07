/*
 * Fades every SpriteRenderer and Text on this object and all its descendants together to alpha 0,
 * in steps of 0.1 every 0.02 s, about ten steps. The object itself is never switched off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CPattenFadeOut : MonoBehaviour {

    //패턴 전체 페이드 아웃 (패턴은 켜진 채로, 다시 시작할 때 색은 패턴이 되돌린다)
    public void PattenFadeOut()
    {
        StartCoroutine(PattenFadeOutCoroutine());
    }

    IEnumerator PattenFadeOutCoroutine()
    {
        //패턴 안의 모든 스프라이트와 글자
        List<SpriteRenderer> renders = new List<SpriteRenderer>();
        List<Text> texts = new List<Text>();
        // The lists are gathered once, so objects added during the fade keep their alpha.
        FindRenders(transform, renders, texts);

        float alpha = 1.0f;
        while (alpha > 0.0f)
        {
            alpha -= 0.1f;
            // Clamping makes the last step write exactly 0 instead of a small negative value.
            if (alpha < 0.0f)
            {
                alpha = 0.0f;
            }
            foreach (SpriteRenderer render in renders)
            {
                // Renderers destroyed mid-fade compare equal to null and are skipped.
                if (render != null)
                {
                    render.color = new Color(render.color.r, render.color.g, render.color.b, alpha);
                }
            }
            foreach (Text text in texts)
            {
                if (text != null)
                {
                    text.color = new Color(text.color.r, text.color.g, text.color.b, alpha);
                }
            }
            yield return new WaitForSeconds(0.02f);
        }
    }

    void FindRenders(Transform parent, List<SpriteRenderer> renders, List<Text> texts)
    {
        SpriteRenderer render = parent.GetComponent<SpriteRenderer>();
        if (render != null)
        {
            renders.Add(render);
        }
        Text text = parent.GetComponent<Text>();
        if (text != null)
        {
            texts.Add(text);
        }
        // Enumerating a Transform yields only its direct children; the recursion reaches the
        // deeper levels.
        foreach (Transform child in parent)
        {
            FindRenders(child, renders, texts);
        }
    }
}
