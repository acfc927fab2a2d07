/*
 * Shows or hides the assigned NewPatten3Target object on request; neither call checks its current
 * state.
 */
using UnityEngine;

public class CDecoNinja : MonoBehaviour
{
    public GameObject NewPatten3Target;

    public void MakePatten3Target()
    {
        NewPatten3Target.SetActive(true);
    }
    public void OffPatten3Target()
    {
        NewPatten3Target.SetActive(false);
    }


}
