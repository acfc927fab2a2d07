/*
 * Opens a 3 s window in which the target is visible and counts as a real target, then hides it
 * again. The animator is switched between two animation states to match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CPatten30 : MonoBehaviour {
    public Animator _CobbulsoAni;
    public SpriteRenderer _target;
    public CPatten30Target _Patten30Target;
    public Text _CountText;


    public void Patten30_TargetStart() {
        StartCoroutine(Patten30_TargetStartCoroutine());
    }
    IEnumerator Patten30_TargetStartCoroutine() {
        _target.color = new Vector4(1f, 1f, 1f, 1f);
        _CountText.color = new Vector4(1f, 1f, 1f, 1f);
        // While _IsTarget is true, CPatten30Target treats a player hit as scoring instead of as a
        // miss.
        _Patten30Target._IsTarget = true;
        _CobbulsoAni.Play("Cobbulso_Type2");
        // This is scaled time, so the window lasts longer in slowed game time. Each call starts
        // its own window.
        yield return new WaitForSeconds(3f);
        _target.color = new Vector4(1f, 1f, 1f, 0f);
        _CountText.color = new Vector4(1f, 1f, 1f, 0f);
        _Patten30Target._IsTarget = false;
        _CobbulsoAni.Play("Cobbulso_Type1");
    }

}
