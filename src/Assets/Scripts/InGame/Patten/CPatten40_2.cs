/*
 * Replays the "input" animation each time the object is activated.
 */
using UnityEngine;

public class CPatten40_2 : MonoBehaviour {
    public Animator _Patten40_2Ani;

    private void OnEnable() {
        Debug.Log("Input!!S");
        _Patten40_2Ani.Play("input");
    }
}
