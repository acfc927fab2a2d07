/*
 * Stops this object by clearing CPlayerMove._IsPlay and making its Rigidbody2D kinematic with zero
 * velocity and spin, so physics no longer moves it.
 */
using UnityEngine;

public class CDestinationMoveTargetCheck : MonoBehaviour
{
    /// <summary>
    /// 목적지(타겟)에 닿으면 표창을 멈춘다
    /// </summary>
    public void CheckMoveTarget()
    {
        GetComponent<CPlayerMove>()._IsPlay = false;

        Rigidbody2D rigid = GetComponent<Rigidbody2D>();
        rigid.isKinematic = true;
        rigid.velocity = Vector2.zero;
        rigid.angularVelocity = 0f;
    }
}
