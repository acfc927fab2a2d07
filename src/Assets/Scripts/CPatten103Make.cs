/*
 * On start, resets timeScale to 1, which undoes the freeze from the mission-fail panel. It then
 * activates one of the first two entries of _Patten103s at random.
 */
using UnityEngine;

public class CPatten103Make : MonoBehaviour
{

    public GameObject[] _Patten103s;
	// Use this for initialization
	void Start ()
    {
        Time.timeScale = 1;
        MakePatten103();
	}
	
   public void MakePatten103()
    {
        // Range(0, 2) returns 0 or 1, so only the first two entries are ever chosen and the array
        // needs at least two.
        int RandomIndex = Random.Range(0, 2);
        _Patten103s[RandomIndex].SetActive(true);
    }

    
}
