/*
 * Activates the stage's pattern object at start, chosen by the stage's TypeNum, with a half-second
 * delay for some type numbers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPattenController : MonoBehaviour
{
    CStageLoadInfoManager _StageLoadInfo;

    public GameObject[] Pattens;

    public int TypeNum;
    // Use this for initialization
    void Start()
    {
        
        TypeNum = 6;

        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
        // TypeNum from CStageLoadInfoManager is 1-based and Pattens is 0-based, so type 11
        // activates Pattens[10].
        TypeNum = _StageLoadInfo.TypeNum-1;
        
        PattenOn();
    }

    void PattenOn()
    {
        // These six type numbers wait 0.5 s of scaled time before activation; every other type
        // activates in this frame.
        if (_StageLoadInfo.TypeNum == 11 || _StageLoadInfo.TypeNum == 12 || _StageLoadInfo.TypeNum == 13 || _StageLoadInfo.TypeNum == 20 || _StageLoadInfo.TypeNum == 31 || _StageLoadInfo.TypeNum == 35)
        {
            StartCoroutine(Patten11On(TypeNum));
        }
        else
        {
            Pattens[TypeNum].SetActive(true);
        }
        
    }
    IEnumerator Patten11On(int index)
    {
        Debug.Log("잉?");
        yield return new WaitForSeconds(0.5f);
        Pattens[index].SetActive(true);
    }
    
}
