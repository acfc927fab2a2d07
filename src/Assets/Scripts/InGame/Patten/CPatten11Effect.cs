/*
 * Plays "input" each time the object is enabled. On a hit, if the score has reached the clear
 * score, it destroys every "Player"-tagged object and fades three renderers before destroying
 * itself. Below the clear score a hit does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten11Effect : MonoBehaviour
{
    public Animator _Patten11Animator;

    public CScoreController _ScoreController;
    public SpriteRenderer _SpriteRender;
    public SpriteRenderer _BodyRender;
    public SpriteRenderer _TargetRender;
    private void OnEnable()
    {
        _Patten11Animator.Play("input");
    }
    public void PattenEffect(GameObject col)
    {
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
        {
            GameObject[] objs = GameObject.FindGameObjectsWithTag("Player");
            foreach (GameObject obj in objs)
            {
                Destroy(obj);
            }
            StartCoroutine(FadeOut());
        }
    }

    /// <summary>
    /// Alpha falls from 1 in 0.1 steps every 0.05 seconds, so the fade takes about half a second.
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

        // Destruction waits until the fade loop finishes; destroying earlier would stop this
        // coroutine, which runs on this object.
        Destroy(this.gameObject);
    }

}
