/*
 * Spawns pattern-4 moving targets at a fixed point while active. Step is raised and checked before
 * each spawn, so the stage moves on once MaxStep is passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CC_Patten4Generator : MonoBehaviour {

    public GameObject _Patten4MoveTarget;
    public Transform _GenPos;
    public float _RegenTime;
    public CC_DataManager _DataManger;
    void OnEnable()
    {
        Patten4ReGenStart();
    }

    public void Patten4ReGenStart()
    {
        StartCoroutine(patten4GeneratorCoroutine());
    }
    IEnumerator patten4GeneratorCoroutine()
    {
        yield return new WaitForSeconds(.5f);
        // Deactivating the GameObject stops this loop, and each OnEnable starts a new one.
        while (true)
        {
            _DataManger.Step ++;
            _DataManger.CheckStep();
            Instantiate(_Patten4MoveTarget, _GenPos.position, Quaternion.identity);
            yield return new WaitForSeconds(_RegenTime);
        }
    }

}
