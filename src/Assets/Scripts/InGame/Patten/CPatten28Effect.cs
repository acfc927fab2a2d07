/*
 * Runs the hit response for one target in a numbered sequence. A hit on a target whose CTarget
 * score is 0 starts a failure sequence: this object fades its eagle and finally pauses the game
 * with the fail panel, while each peer in _Patten28Effect flies its eagle toward _Patten28EndPos.
 * Any hit with a wind controller plays a wind-dependent impact animation, and _Patten28s is hidden
 * 0.5 s later. Patten8Effects advances _Patten28.Count when the count text matches it, greys the
 * target and asks _Patten28 for the next target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CPatten28Effect : MonoBehaviour {



    public CTarget _Target;
    public SpriteRenderer _SpriteRender;
    public CPatten28 _Patten28;
    public Text _Patten28CountText;
    public SpriteRenderer _eagle;
    public CWindController _WindCOntroller;
    public GameObject _Warring;
    public GameObject _MissionFailPanel;
    public Animator _TargetAni;
    public GameObject _CountCanvas;
    public Sprite _eagleFlySprite;
    public Transform _Patten28EndPos;
    public CLimitController _LImitController;
    public GameObject[] Warinings;
    public CPatten28Effect[] _Patten28Effect;
    public GameObject _Patten28s;
    bool _IsGood;
    public void PattenEffect(GameObject Player) {
        Destroy(_CountCanvas);
        // A score of 0 marks the forbidden target, so hitting it fails the mission at once.
        if (GetComponent<CTarget>().TargetScore == 0) {
            _Warring.SetActive(true);
            FadeOut();
            _LImitController.LimitNum = 0;
        }

        if (_WindCOntroller != null) {
            Debug.Log("WindLEVEL : " + _WindCOntroller.WindLevel);
            // The sign of WindLevel picks the impact side. At zero wind the side is random,
            // because Random.Range(0, 2) returns 0 or 1.
            if (_WindCOntroller.WindLevel > 0) {
                _TargetAni.Play("rightimpact");
            } else if (_WindCOntroller.WindLevel < 0) {
                _TargetAni.Play("leftimpact");
            } else {
                int a = Random.Range(0, 2);
                if (a == 0) {
                    _TargetAni.Play("leftimpact");
                } else {
                    _TargetAni.Play("rightimpact");
                }

            }


        }

        // The delay lets the impact animation start before the whole group is hidden.
        Invoke("OffPatten28", 0.5f);
    }

    void OffPatten28() {
        _Patten28s.SetActive(false);
    }

    /// <summary>
    /// FadeOut restores each peer's colour to opaque white and sends it running, so the whole group
    /// reacts to a single failed hit.
    /// </summary>
    public void FadeOut() {

        StartCoroutine(FadeOutCoroutine());
        for (int i = 0; i < _Patten28Effect.Length; i++) {
            _Patten28Effect[i]._SpriteRender.color = Vector4.one;
            _Patten28Effect[i].RunAway();
        }
    }

    public void RunAway() {
        Destroy(_CountCanvas);

        // A peer flies away only while the group object is still active.
        if (_Patten28Effect != null && _Patten28s.gameObject.activeSelf) {
            StartCoroutine(RunAwayCoroutine());
        }
    }

    IEnumerator RunAwayCoroutine() {
        yield return new WaitForSeconds(1f);
        _Warring.SetActive(false);
        _TargetAni.enabled = false;
        _eagle.sprite = _eagleFlySprite;
        _eagle.color = Vector4.one;
        while (true) {
            // Only the x gap is tested, so the loop ends once the eagle is less than 0.1 to the
            // right of the end point.
            Vector2 distanceVector = gameObject.transform.position - _Patten28EndPos.position;

            if (distanceVector.x < 0.1f)
                break;
            // Each step covers 15% of the remaining gap, which eases the flight. A gap of 2.0
            // becomes 1.7, then about 1.45, and so on.
            transform.Translate(-distanceVector * 0.15f);


            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// The warnings flash for 1 s. The eagle's alpha then drops 0.1 every 0.02 s, and after a 2.5 s
    /// pause the fail panel appears.
    /// </summary>
    IEnumerator FadeOutCoroutine() {
        for (int i = 0; i < Warinings.Length; i++) {
            if (Warinings[i] != null) {
                Warinings[i].SetActive(true);
            }

        }
        _Warring.SetActive(false);
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < Warinings.Length; i++) {
            if (Warinings[i] != null) {
                Warinings[i].SetActive(false);
            }

        }

        _TargetAni.enabled = false;
        float alpha = 1;
        while (alpha > 0) {

            alpha -= 0.1f;
            _eagle.color = new Vector4(_eagle.color.r, _eagle.color.g, _eagle.color.b, alpha);
            yield return new WaitForSeconds(0.02f);
        }
        yield return new WaitForSeconds(2.5f);
        // A timeScale of 0 freezes gameplay. This runs after the scaled waits above, so they are
        // not frozen.
        Time.timeScale = 0;
        _MissionFailPanel.SetActive(true);
        _MissionFailPanel.GetComponentInChildren<Animator>().Play("Action");
    }

    public void SpriteRendererOver() {
        GetComponent<SpriteRenderer>().sortingOrder = 5;
        _CountCanvas.SetActive(true);
    }

    public void Patten8Effects() {
        // The count text must parse as an int, or int.Parse throws. Only the target showing the
        // current Count, for example "2" while Count is 2, advances the sequence.
        if (_Patten28.Count == int.Parse(_Patten28CountText.text)) {
            _Patten28.Count += 1;
            _Target.TargetScore = 0;
            if(_Patten28.name == "Patten8") {
                _SpriteRender.color = new Vector4(0.588f, 0.588f, 0.588f, 1f);
            }
            _Patten28CountText.color = new Vector4(0.588f, 0.588f, 0.588f, 1f);
            if (GetComponent<SpriteRenderer>() != null) {
                SendMessage("Patten18Effect", SendMessageOptions.DontRequireReceiver);
                GetComponent<SpriteRenderer>().color = new Vector4(0.255f, 0.255f, 0.255f, 1f);
            }

        }
        // No further target is requested once Patten28index equals Count − 1. For example, with
        // Patten28index 3 and Count 4, the sequence stops here.
        if (_Patten28.Patten28index != _Patten28.Count - 1) {
            Debug.Log("현재 카운트 : " + _Patten28.Count);
            _Patten28.Patten28AddTargetScore(_Patten28.Count);
        } 
    }
}
