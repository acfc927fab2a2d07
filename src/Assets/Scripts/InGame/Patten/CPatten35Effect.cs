/*
 * Handles a hit on a pattern-35 target. Hitting the target whose CTarget score is 0 shows the
 * warning, zeroes LimitNum, then fades the rabbit and the warning and opens the fail panel with
 * the game paused. Any other target plays a wind-dependent impact and is destroyed after 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten35Effect : MonoBehaviour {

    public SpriteRenderer _Rabbit;
    public CWindController _WindCOntroller;
    public GameObject _Warring;
    public GameObject _MissionFailPanel;
    public Animator _TargetAni;
    public CLimitController _LimitController;
    public void PattenEffect(GameObject Player) {

        // TargetScore 0 is the value CPatten35.Patten35AddTargetScore gives the rabbit target.
        if (GetComponent<CTarget>().TargetScore == 0) {
            _Warring.SetActive(true);
            _LimitController.LimitNum = 0;
            StartCoroutine(FadeOut());
        } else {
            if (_WindCOntroller != null) {
                Debug.Log("WindLEVEL : " + _WindCOntroller.WindLevel);
                if (_WindCOntroller.WindLevel > 0) {
                    _TargetAni.Play("rightimpact");
                } else if (_WindCOntroller.WindLevel < 0) {
                    _TargetAni.Play("leftimpact");
                } else {
                    // At zero wind the impact side is random, because Random.Range(0, 2) returns 0
                    // or 1.
                    int a = Random.Range(0, 2);
                    if (a == 0) {
                        _TargetAni.Play("leftimpact");
                    } else {
                        _TargetAni.Play("rightimpact");
                    }

                }

            }
            // The 0.5 s delay leaves time for the impact animation to play.
            Destroy(gameObject, 0.5f);
        }
    }

    IEnumerator FadeOut() {
        yield return new WaitForSeconds(1f);
        float alpha = 1;
        // The animator is disabled first, so it cannot overwrite the alpha set in the loop.
        _TargetAni.enabled = false;
        while (alpha > 0) {
            alpha -= 0.1f;
            _Rabbit.color = new Vector4(1f, 1f, 1f, alpha);
            // The warning object must have a SpriteRenderer, or this line throws.
            _Warring.GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, alpha);
            yield return new WaitForSeconds(0.02f);

        }
        yield return new WaitForSeconds(1f);
        // Time is frozen only after the scaled waits above have finished.
        Time.timeScale = 0;
        _MissionFailPanel.SetActive(true);
        _MissionFailPanel.GetComponentInChildren<Animator>().Play("Action");


    }

    public void SpriteRendererOver() {
        GetComponent<SpriteRenderer>().sortingOrder = 5;
    }
}
