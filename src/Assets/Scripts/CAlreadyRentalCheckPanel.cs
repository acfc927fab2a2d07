/*
 * Handles the two buttons of the panel shown when a rental is already active: close everything, or
 * rent anyway.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CAlreadyRentalCheckPanel : MonoBehaviour
{

    public GameObject _DaggerPurchasePanel;

    public CDaagerRentalManager _DaggerRentalManager;

    /// <summary>
    /// 이미 렌탈 중이므로 표창 창 꺼주기
    /// </summary>
    public void ClickToAlreadyRentalBtnClick()
    {
        this.gameObject.SetActive(false);
        _DaggerPurchasePanel.SetActive(false);
    }

    public void ClickToRentalBtn()
    {
        // Calls the purchase directly, skipping the active-rental check, so the new rental
        // overwrites RENTAL.
        _DaggerRentalManager.DaggerRentalPurchaseBtnClick();
        this.gameObject.SetActive(false);
    }
}
