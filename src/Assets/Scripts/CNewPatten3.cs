/*
 * Half a second after start, picks one animator at random and plays its Input state.
 * CNewPatten3Effect calls UpdatePatten3Target again after each hit until the clear score is
 * reached.
 */
using UnityEngine;

public class CNewPatten3 : MonoBehaviour
{
    public Animator[] _Patten3Ani;

    // Use this for initialization
    void Start()
    {
        Invoke("UpdatePatten3Target", 0.5f);
    }

    public void UpdatePatten3Target()
    {
        // With int arguments the upper bound is excluded, so any index from 0 to Length-1 can come
        // up, including the previous one.
        int RandomNum = Random.Range(0, _Patten3Ani.Length);
        _Patten3Ani[RandomNum].Play("Input");
    }

}
