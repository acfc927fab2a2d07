/*
 * Two coroutines place this object beside _Player, shifted right (start) or left (end) by an
 * offset times WindLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CPlayerCurve : MonoBehaviour
{
    //바람의 영향을 받은 움직임을 따라가는 스크립트
    public Transform _Player;

    public void PlayerStartCurve(int WindLevel)
    {

    }

    public void PlayerEndCurve(int WindLevel)
    {
    }

    IEnumerator PlayerStartCurveCoroutine(int WindLevel)//꺾이기 시작
    {
        float offset = 0;
        // The offset grows by 0.01 every 0.01 seconds and the loop never ends by itself, so the
        // caller must stop it.
        while (true)
        {
            offset += 0.01F;
            transform.position = new Vector2(_Player.transform.position.x + offset * WindLevel, _Player.transform.position.y);//→ 조금 이동
            yield return new WaitForSeconds(0.01F);
        }
    }

    IEnumerator PlayerEndCurveCoroutine(int WindLevel)
    {
        float offset = 0;
        while (true)
        {
            offset += 0.01F;
            transform.position = new Vector2(_Player.transform.position.x - offset * WindLevel, _Player.transform.position.y);//← 조금 이동
            yield return new WaitForSeconds(0.01F);
        }
    }
}
