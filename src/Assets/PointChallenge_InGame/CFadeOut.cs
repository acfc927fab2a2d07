/*
 * Fades this object's Image from full alpha to clear, keeping its colour, then switches the object
 * off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CFadeOut : MonoBehaviour
{
    //화면 페이드 아웃 후 꺼주기
    public void FadeOut()
    {
        StartCoroutine(FadeOutCoroutine());
    }

    IEnumerator FadeOutCoroutine()
    {
        Image _FadeImage = GetComponent<Image>();
        float alpha = 1.0f;

        while (alpha > 0.0f)
        {
            _FadeImage.color = new Color(_FadeImage.color.r, _FadeImage.color.g, _FadeImage.color.b, alpha);
            // Steps of 0.05 every 0.02 s make about 20 steps, near 0.4 s in all.
            alpha -= 0.05f;
            yield return new WaitForSeconds(0.02f);
        }

        gameObject.SetActive(false);
    }
}
