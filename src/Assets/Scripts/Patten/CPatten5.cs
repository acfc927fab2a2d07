/*
 * Activates one random entry of _Patten5s, 0.5 s after start and again whenever CPatten5Effect
 * asks. It first resets every entry to unit scale and inactive, then plays the chosen entry's
 * Patten5Input animation.
 */
using UnityEngine;

public class CPatten5 : MonoBehaviour

{
    public GameObject[] _Patten5s;

    void Start()
    {
        Invoke("UpdatePatten5Prefab", 0.5f);

    }

    public void UpdatePatten5Prefab()
    {
        int randomIndex = Random.Range(0, _Patten5s.Length);
        for (int i = 0; i < _Patten5s.Length; i++)
        {
            _Patten5s[i].transform.localScale = new Vector3(1, 1, 1);
            _Patten5s[i].SetActive(false);
        }
        
        _Patten5s[randomIndex].SetActive(true);
        _Patten5s[randomIndex].GetComponentInChildren<Animator>().Play("Patten5Input");

    }
}
