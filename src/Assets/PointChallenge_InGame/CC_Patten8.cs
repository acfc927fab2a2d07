/*
 * Sets up the numbered-order pattern. Distinct targets are drawn at random from the pool, labelled
 * 1 upward, turned on and listed in label order, and the next label is scored and highlighted.
 * Count holds the label expected next and is advanced by CC_Patten8Effect.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CC_Patten8 : MonoBehaviour {

    public GameObject[] _Patten8s;
    public SpriteRenderer[] _PattenRenders;
    public Text[] _PattenText;
    public int Patten8index;
    public List<GameObject> _Patten8TargetList;
    public int Patten8TargetCount;
    public int Count = 1; // 패턴 8의 순서.

    public void CalCulatedRandomIndex()
    {
        int Index = Patten8TargetCount;
        Patten8index = Index;
        List<GameObject> _Patten8Objs = new List<GameObject>();
        _Patten8TargetList = new List<GameObject>();
        for (int i = 0; i < _Patten8s.Length; i++)
        {
            _Patten8Objs.Add(_Patten8s[i]);
        }
        // Each pick leaves the working list, so Patten8TargetCount must not exceed the pool size.
        for (int j = 1; j < Index+1; j++)
        {
            int RandomIndex = Random.Range(0, _Patten8Objs.Count);
            _Patten8Objs[RandomIndex].GetComponent<CC_Patten8ShowCount>().ShowCount(j);
            _Patten8Objs[RandomIndex].SetActive(true);
            _Patten8TargetList.Add(_Patten8Objs[RandomIndex]);
            _Patten8Objs.Remove(_Patten8Objs[RandomIndex]); // 이미 선택된 타겟은 리스트에서 소거.
        }
        Patten8AddTargetScore(1);
    }

    /// <summary>
    /// index is 1-based and gives that label's target a score of 15.
    /// </summary>
    public void Patten8AddTargetScore(int index)
    {
        _Patten8TargetList[index - 1].GetComponent<CC_Patten8ShowCount>()._Target.TargetScore = 15;
        _Patten8TargetList[index - 1].GetComponent<CC_Patten8ShowCount>().FocusingPatten8Color();
    }
}
