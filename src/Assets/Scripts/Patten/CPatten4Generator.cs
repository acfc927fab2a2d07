/*
 * Spawns _Patten4MoveTarget at _GenPos after a 0.5 s delay and then every _RegenTime seconds,
 * without end.
 */
using UnityEngine;
using System.Collections;

public class CPatten4Generator : MonoBehaviour
{

    public GameObject _Patten4MoveTarget;
    public Transform _GenPos;

    public float _RegenTime;

    void Start()
    {
        Patten4ReGenStart();
    }

    /// <summary>
    /// Each call starts an independent loop, so calling it again adds a second spawner.
    /// </summary>
    public void Patten4ReGenStart()
    {
        StartCoroutine(patten4GeneratorCoroutine());

    }

    IEnumerator patten4GeneratorCoroutine()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            Instantiate(_Patten4MoveTarget, _GenPos.position, Quaternion.identity);
            yield return new WaitForSeconds(_RegenTime);

        }
    }
}
