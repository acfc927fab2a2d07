/*
 * Switches which challenge pattern is shown. ResetTypes fades out any active pattern. For indices
 * of 1 or more it plays the mission intro while the play manager is marked as starting, then turns
 * on the chosen pattern. Index 2 also gets a fresh numbered-order round sized by CurrentTargetNum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CC_PattenController : MonoBehaviour {

    public GameObject[] ChallengeTypes;
    public CC_DataManager _DataManager;
    public CC_PlayManager _PlayManager;
    public Animator _MissionPanelAni;
    public void ReMovePreviousTypes()
    {
        for (int i = 0; i < ChallengeTypes.Length; i++)
        {
            ChallengeTypes[i].SetActive(false);
        }
    }

    public void ResetTypes(int index)
    {
        StartCoroutine(ResetTypesCoroutine(index));
    }

    IEnumerator ResetTypesCoroutine(int index)
    {
        for (int i = 0; i < ChallengeTypes.Length; i++)
        {
            if (ChallengeTypes[i].activeSelf)
            {
                ChallengeTypes[i].GetComponent<CPattenFadeOut>().PattenFadeOut();
            }
        }
        if (index >= 1)
        {
            // FindGameObjectWithTag returns only active objects, so the reference is kept to turn
            // the same object back on after the intro.
            GameObject gabage = GameObject.FindGameObjectWithTag("gabage");
            if(gabage != null)
            {
                gabage.SetActive(false);
            }
            _PlayManager._IsStart = true;
            _MissionPanelAni.gameObject.SetActive(true);
            // Index 2 plays state t4. One frame passes before reading the state length, so the
            // animator has entered the new state.
            _MissionPanelAni.Play("t" + (index + 2));
            yield return null;
            yield return new WaitForSeconds(_MissionPanelAni.GetCurrentAnimatorStateInfo(0).length + 0.8f);
            _MissionPanelAni.gameObject.SetActive(false);
            _PlayManager._IsStart = false;
            if (gabage != null)
            {
                gabage.SetActive(true);
            }
        }
        else
        {
            yield return null;
        }
        // 다시 타겟들 생성.
        if (index  == 2)
        {
            ChallengeTypes[index].SetActive(true);
            if (ChallengeTypes[index].GetComponent<CC_Patten8>() != null)
            {
                ChallengeTypes[index].GetComponent<CC_Patten8>().Count = 1;
                ChallengeTypes[index].GetComponent<CC_Patten8>().Patten8TargetCount = _DataManager.CurrentTargetNum;
                ChallengeTypes[index].GetComponent<CC_Patten8>().CalCulatedRandomIndex();
            }
        }
        else
        {
            Debug.Log("인덱스 : " + index);
            ChallengeTypes[index].SetActive(true);
        }
    }
}
