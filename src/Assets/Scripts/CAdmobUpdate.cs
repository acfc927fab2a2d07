/*
 * Requests a fresh interstitial ad through CAdmobCountCheck each time this object starts.
 */
using UnityEngine;

public class CAdmobUpdate : MonoBehaviour
{
    void Start()
    {
        CAdmobCountCheck.UpdateInterestialAds();
    }

}
