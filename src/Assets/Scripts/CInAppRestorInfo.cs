/*
 * Deactivates its own GameObject when InAppBtnEnableFalse is called.
 */
using UnityEngine;

public class CInAppRestorInfo : MonoBehaviour
{

    public void InAppBtnEnableFalse()
    {
        gameObject.SetActive(false);
    }
}
