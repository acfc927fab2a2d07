/*
 * Shows exactly one randomly chosen target from _Patten3s, resetting every entry to the Idle
 * animation, unit scale and inactive first; CPatten3Effect calls it again after a hit to move the
 * target.
 */
using UnityEngine;

public class CPatten3 : MonoBehaviour

{
    public GameObject[] _Patten3s;

    void Start()
    {
        // Patten13 and Patten23 wait 0.5 s before the first pick.
        if(gameObject.name == "Patten13" || gameObject.name == "Patten23")
        {
            Invoke("UpdatePatten3Target", 0.5f);
        }
        else
        {
            UpdatePatten3Target();
        }
        
    }

    public void UpdatePatten3Target()
    {
        int randomIndex = Random.Range(0, _Patten3s.Length);

        for (int i = 0; i < _Patten3s.Length; i++)
        {
            _Patten3s[i].GetComponentInChildren<Animator>().Play("Idle");
            _Patten3s[i].transform.localScale =  new Vector3(1, 1, 1);
            _Patten3s[i].SetActive(false);
        }

        _Patten3s[randomIndex].SetActive(true);
        _Patten3s[randomIndex].GetComponentInChildren<Animator>().Play("input");


    }
}
