/*
 * Picks Patten35TargetCount distinct objects at random from _Patten35s, using the count that
 * StageLoadInfoManager provides. It activates each picked object with the nutria sprite. The first
 * pick is then turned into the rabbit with a TargetScore of 0, which is the forbidden target.
 */
using System.Collections.Generic;
using UnityEngine;

public class CPatten35 : MonoBehaviour {

    public Sprite _NuturiaSprite;
    public Sprite _RabbitSprite;
    public GameObject[] _Patten35s;
    public int Patten35index;
    public List<GameObject> _Patten35TargetList;
    public int Count = 1;
    public int Patten35TargetCount;

    CStageLoadInfoManager _StageLoadInfo;
    private void Start() {
        Patten35Start();
    }
    void Patten35Start() {
        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
        Patten35TargetCount = _StageLoadInfo.TargetIndexNum;
        CalCulatedRandomIndex();
    }

    /// <summary>
    /// This samples without replacement: each pick is removed from _Temp. With 5 objects and a
    /// count of 3, three different objects are chosen. The count must be between 1 and
    /// _Patten35s.Length, or the list indexing throws.
    /// </summary>
    void CalCulatedRandomIndex() {
        Debug.Log("패턴35 인덱스 : " + Patten35TargetCount);
        Patten35index = Patten35TargetCount;
        List<GameObject> _Temp = new List<GameObject>();
        _Patten35TargetList = new List<GameObject>();
        for (int i = 0; i < _Patten35s.Length; i++) {
            _Temp.Add(_Patten35s[i]);
        }

        for (int i = 1; i < Patten35TargetCount + 1; i++) {
            int a = Random.Range(0, _Temp.Count);
            _Temp[a].GetComponentInChildren<SpriteRenderer>().sprite = _NuturiaSprite;
            _Temp[a].SetActive(true);
            _Patten35TargetList.Add(_Temp[a]);
            _Temp.Remove(_Temp[a]);


        }

        Patten35AddTargetScore(1);

    }

    /// <summary>
    /// The index is 1-based, so index 1 is _Patten35TargetList[0], the first object picked.
    /// </summary>
    public void Patten35AddTargetScore(int index) {

        _Patten35TargetList[index - 1].GetComponentInChildren<SpriteRenderer>().sprite = _RabbitSprite;
        _Patten35TargetList[index - 1].GetComponentInChildren<CTarget>().TargetScore = 0;
    }
}
