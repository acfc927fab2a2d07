/*
 * Closes the purchase panel and also hides the linked rental info button when one is assigned.
 */
using UnityEngine;

public class CChallngePurchasePanel : MonoBehaviour {

    public GameObject _DaggerRentalInfoBtn;

    public void ChallegePurchasePanelOff()
    {
        if(_DaggerRentalInfoBtn != null)
        {
            _DaggerRentalInfoBtn.SetActive(false);
        }
        gameObject.SetActive(false);
    }
}
