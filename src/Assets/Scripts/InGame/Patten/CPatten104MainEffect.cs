/*
 * Handles a hit on the central body of the same pattern. A hit during the attack state fails the
 * mission through the linked CPatten104Effect. Otherwise, if the score has reached the clear
 * score, it hides every sprite tagged "Noru" and fades the bodies. Below the clear score it asks
 * _MakeTarget to spawn new targets.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten104MainEffect : MonoBehaviour
{
    public CPatten103MakeTarget _MakeTarget;
    public CScoreController _ScoreController;
    public SpriteRenderer[] _Bodys;
    public CPatten104Effect _Patten104Effect;
    public bool _IsAttack;
    public GameObject _Waring1;
    public GameObject _Waring2;
    public void PattenEffect(GameObject col)
    {
        Destroy(col.gameObject);
        if (_IsAttack)
        {
            _Patten104Effect.Warring1();
            _Patten104Effect._IsEnd = true;
        }
        else
        {
            if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
            {
                GameObject[] objs = GameObject.FindGameObjectsWithTag("Noru");
                foreach (GameObject obj in objs)
                {
                    obj.GetComponent<SpriteRenderer>().enabled = false;
                }
                StartCoroutine(FadeOut());
            }
            else
            {
                _MakeTarget.Patten103MakeTargets();
            }
        }
    }

    /// <summary>
    /// Destroys both warnings first so they cannot reappear. Alpha then drops by 0.1 every 0.05
    /// seconds, which is about ten steps or roughly half a second. The object is not destroyed
    /// afterwards.
    /// </summary>
    IEnumerator FadeOut()
    {
        Destroy(_Waring1);
        Destroy(_Waring2);
        Debug.Log("Fade!!");
        float time = 1;

        while (time > 0)
        {
            time -= 0.1f;
            for (int i = 0; i < _Bodys.Length; i++)
            {
                _Bodys[i].color = new Vector4(1, 1, 1, time);
            }

            yield return new WaitForSeconds(0.05f);
        }

    }
}
