/*
 * Keeps one target active at a time by deactivating all of them and then enabling one random
 * index, which may be the same as the previous one.
 */
using UnityEngine;

public class CPatten103MakeTarget : MonoBehaviour
{

    public GameObject[] Patten103Targets;


    // Use this for initialization
    void Start()
    {
        // CPatten103Effect calls this again after each attack window ends.
        Patten103MakeTargets();
    }

    public void Patten103MakeTargets()
    {
        Debug.Log("패턴103타겟생성");
        for (int i = 0; i < Patten103Targets.Length; i++)
        {
            Patten103Targets[i].SetActive(false);
        }


        int RandomIndex = Random.Range(0, Patten103Targets.Length);
        Patten103Targets[RandomIndex].SetActive(true);
    }
}
