/*
 * Activates one random entry of _Patten7s at start and whenever CPatten7Effect asks again, after
 * resetting every entry to unit scale and inactive.
 */
using UnityEngine;

public class CPatten7 : MonoBehaviour

{
    public GameObject[] _Patten7s;
    
    void Start()
    {
        UpdatePatten7Prefab();
        
    }

    public void UpdatePatten7Prefab()
    {
        int randomIndex = Random.Range(0, _Patten7s.Length);
        for (int i = 0; i < _Patten7s.Length; i++)
        {
            _Patten7s[i].transform.localScale = new Vector3(1, 1, 1);
            _Patten7s[i].SetActive(false);
            
        }

        _Patten7s[randomIndex].SetActive(true);
    }
}
