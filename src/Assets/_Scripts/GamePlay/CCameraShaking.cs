/*
 * Shakes the camera around the local position recorded at Start, moving only x and y, then puts it
 * back.
 */
using UnityEngine;
using System.Collections;

public class CCameraShaking : MonoBehaviour
{
    public float _ShakeAmount = 0.1f; //흔들림 세기
    public float _ShakeTime = 0.2f; //흔들림 시간

    private Vector3 _OriginPos;

    void Start()
    {
        _OriginPos = transform.localPosition;
    }

    /// <summary>
    /// 표적을 맞췄을 때 카메라 흔들기
    /// </summary>
    public void Shake()
    {
        // A new shake cancels the running one; the origin is never re-read, so it doesn't drift.
        StopAllCoroutines();
        StartCoroutine(ShakeCoroutine());
    }

    IEnumerator ShakeCoroutine()
    {
        float time = 0f;

        while (time < _ShakeTime)
        {
            Vector3 shake = Random.insideUnitSphere * _ShakeAmount;
            transform.localPosition = new Vector3(_OriginPos.x + shake.x, _OriginPos.y + shake.y, _OriginPos.z);

            // Time advances by fixed 0.02 steps, so 0.2 s gives about ten offsets.
            time += 0.02f;
            yield return new WaitForSeconds(0.02f);
        }

        //원래 위치로
        transform.localPosition = _OriginPos;
    }
}
