/*
 * Freezes a moving target once the score reaches the clear score: it stops its movement speed,
 * disables its animator and resets its rotation to zero.
 */
using UnityEngine;

public class CPatten2Effect : MonoBehaviour {
    public CScoreController _ScoreController;
    public SpriteRenderer _BackGroundSpriteRender;
    public SpriteRenderer _TargetRender;
    public Animator _Patten2Ani;
    public Cpatten2Movement _Patten2Movement;
    public void PattenEffect(GameObject col) {
        if(_ScoreController.CurrentScore >= _ScoreController.ClearScore) {
            _Patten2Movement._Movespeed = 0f;
            _Patten2Ani.enabled = false;
            // The animator is disabled first, so it cannot overwrite the upright rotation set
            // here.
            _Patten2Ani.transform.rotation = Quaternion.Euler(Vector3.zero);

        } 
    }


}
