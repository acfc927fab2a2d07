/*
 * Plays this object's round-start animation and the wind animation together.
 */
using UnityEngine;

public class CStageStartController : MonoBehaviour
{
    public Animator _WindAnimation;

    public void ShowWindInfo()
    {
        GetComponent<Animator>().Play("TestRound2");

        _WindAnimation.Play("WindAni");
    }
}
