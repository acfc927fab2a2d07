/*
 * 0.5 s after start, reads a target count N from the StageLoadInfoManager and activates N distinct
 * random targets from _Patten8s, labelled 1 to N and stored in label order. Only the next expected
 * target gets TargetScore 10 and a highlight; CPatten8Effect moves on to the following one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class CPatten8 : MonoBehaviour
{
    public GameObject[] _Patten8s;

    public int Patten8index;
    public List<GameObject> _Patten8TargetList;
    public int Patten8TargetCount;

    /// <summary>
    /// Count is the next label the player must hit, starting at 1.
    /// </summary>
    public int Count = 1;

    private CStageLoadInfoManager _StageLoadInfo;

    void Start()
    {
        Invoke("Patten8Start", 0.5f);

    }

    void Patten8Start()
    {
        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();

        Patten8TargetCount = _StageLoadInfo.TargetIndexNum;
        CalCulatedRandomIndex();

    }
  

    private void CalCulatedRandomIndex()
    {
        Patten8index = Patten8TargetCount;
        int randomIndex;
        List<GameObject> tempList = new List<GameObject>();
        _Patten8TargetList = new List<GameObject>();
        for (int i = 0; i < _Patten8s.Length; i++)
        {
            tempList.Add(_Patten8s[i]);
        }
        // Removing each pick from tempList keeps labels on distinct targets, so N must not exceed
        // the array length; with 5 targets and N = 3, three different ones get 1, 2 and 3.
        for (int i = 1; i < Patten8TargetCount + 1; i++)
        {
            randomIndex = UnityEngine.Random.Range(0, tempList.Count);
            tempList[randomIndex].GetComponent<CPatten8ShowCount>().ShowCount(i);
            tempList[randomIndex].SetActive(true);
            _Patten8TargetList.Add(tempList[randomIndex]);
            tempList.Remove(tempList[randomIndex]);
        }

        Patten8AddTargetScore(1);
    }

    public void Patten8AddTargetScore(int index)
    {
        _Patten8TargetList[index - 1].GetComponent<CPatten8ShowCount>()._Target.TargetScore = 10;
        _Patten8TargetList[index - 1].GetComponent<CPatten8ShowCount>().FocusingPatten8Color();
    }
}
