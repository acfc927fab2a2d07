/*
 * Half a second after Start, reads the number of targets from StageLoadInfoManager. It picks that
 * many distinct objects at random from _Patten28s, numbers them 1 to N, activates them and records
 * them in numbered order. It then sets up target 1 as the first one to score.
 */
using System.Collections.Generic;
using UnityEngine;

public class CPatten28 : MonoBehaviour {

    public GameObject[] _Patten28s;

    /// <summary>
    /// 패턴28 View 위치에 대한 변수
    /// </summary>
    public int Count = 1;

    /// <summary>
    /// 패턴 28 Target 위치에 대한 변수
    /// </summary>
    public int Patten28index; // 인덱스 결정하기
    public List<GameObject> _Patten28TargetList; // 타겟 리스트
    public int Patten28TargetCount = 0; //배열의 갯수

    CStageLoadInfoManager _StageLoadInfo;
	// Use this for initialization
	void Start () {
        // The delay lets StageLoadInfoManager be found and filled before its TargetIndexNum is
        // read.
        Invoke("Patten28Start", 0.5f);
    }

    private void Patten28Start()
    {
        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
        Patten28TargetCount = _StageLoadInfo.TargetIndexNum;
        CalCulatedRandomIndex();
    }

    /// <summary>
    /// Picking from a shrinking copy means there are no repeats. TargetIndexNum must be between 1
    /// and _Patten28s.Length, or the pick or the later list lookup goes out of range. For example,
    /// with a pool of 5 and N = 3, three random objects show 1, 2 and 3 and are stored at list
    /// slots 0, 1 and 2.
    /// </summary>
    void CalCulatedRandomIndex()
    {
        Patten28index = Patten28TargetCount;
        var _CalculatedList = new List<GameObject>();
        _Patten28TargetList = new List<GameObject>();

        for (int i = 0; i < _Patten28s.Length; i++)
        {
            _CalculatedList.Add(_Patten28s[i]);
        }
        for (int i = 1; i < Patten28TargetCount + 1; i++)
        {
            int RandomIndex = Random.Range(0, _CalculatedList.Count);
            _CalculatedList[RandomIndex].GetComponent<CPatten28ShowCount>().ShowCount(i);
            _CalculatedList[RandomIndex].SetActive(true);
            _Patten28TargetList.Add(_CalculatedList[RandomIndex]);
            _CalculatedList.Remove(_CalculatedList[RandomIndex]);
        }

        Patten28AddTargetScore(1);
    }

    /// <summary>
    /// index is 1-based, so label i maps to list slot i - 1. That target's score is set to 10 and
    /// its colour is switched to the focused look.
    /// </summary>
    public void Patten28AddTargetScore(int index)
    {
        Debug.Log("패턴 28 리셋");
        _Patten28TargetList[index - 1].GetComponent<CPatten28ShowCount>()._Target.TargetScore = 10;
        _Patten28TargetList[index - 1].GetComponent<CPatten28ShowCount>().FocusingPatten8Color();
    }
}
