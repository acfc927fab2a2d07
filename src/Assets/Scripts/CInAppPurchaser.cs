/*
 * Handles in-app purchase callbacks and the ad-removal restore flow. OnPurchaseComplete matches
 * the product id and either adds gold or sets the ADREMOVE PlayerPrefs flag. It then logs an
 * analytics event through the GoogleAnal object and, for gold, asks CUserInfoManager and the shop
 * panel to refresh. An ad-removal purchase also posts the device id to a server script and hides
 * the ad-remove button. CheckADREMOVEInfo shows a loading panel, asks the server whether this
 * device already bought ad removal, and then shows a success or failure panel. Update hides the
 * button on every frame while the flag is YES, so setting the flag on either path is enough to
 * keep it hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Purchasing;
using GameData;
using UnityEngine.UI;

public class CInAppPurchaser : MonoBehaviour
{
    public GameObject _ServerLodingPanel;
    public GameObject _ReStoreSuccessPanel;
    public GameObject _ReStoreFailPanel;
    public CShopPanelAnalCheck _ShopPanelAnalCheck;
    public GameObject _ADREMOVEBTN;

    /// <summary>
    /// Ids are matched exactly, and an id that matches no case does nothing. Each reward is listed
    /// twice, under a prefixed and an unprefixed id, with the same handling.
    /// </summary>
    public void OnPurchaseComplete(Product product)
    {

        switch (product.definition.id)
        {

            case "ninjatraning_adremove":
                PlayerPrefs.SetString("ADREMOVE", "YES");
                // The stage is padded with "0" when it is 10 or more and with "00" below that, so
                // stage 7 gives "007" and stage 12 gives "012". A stage of 100 or more gets four
                // digits, for example "0123".
                if (PlayerPrefs.GetInt("STAGE") >= 10)
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(AD)구매", "0" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", "0" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", 1);
                }
                else
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(AD)구매", "00" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", "00" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", 1);
                }
                // The flag is saved locally before the server call starts.
                StartCoroutine(UpdateADREMOVEInfo());
                break;

            case "ninjatraning_5000gold":

                // Gold is kept in the GOLD PlayerPrefs key and is increased before the refresh
                // calls below, so they read the new total.
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 5000);
                // The challenge count is padded the same way as the stage, so 3 gives "003" and 15
                // gives "015".
                if (PlayerPrefs.GetInt("CHALLENGE") >= 10)
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5천)골드 구매", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);  
                }
                else
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5천)골드 구매", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);  
                }
                GameObject.Find("DataManager").GetComponent<CUserInfoManager>().UpdateUserGold();
                _ShopPanelAnalCheck.GoldUpdate();
                break;

            case "ninjatraning_50000gold":
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 50000);
                if (PlayerPrefs.GetInt("CHALLENGE") >= 10)
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5만)골드 구매", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);   
                }
                else
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5만)골드 구매", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1); 
                }
                GameObject.Find("DataManager").GetComponent<CUserInfoManager>().UpdateUserGold();
                _ShopPanelAnalCheck.GoldUpdate();
                break;

            // Handled the same way as ninjatraning_adremove.
            case "adremove":
                PlayerPrefs.SetString("ADREMOVE", "YES");
                if (PlayerPrefs.GetInt("STAGE") >= 10)
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(AD)구매", "0" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", "0" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", 1);
                }
                else
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(AD)구매", "00" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", "00" + PlayerPrefs.GetInt("STAGE") + "_레벨 클리어", 1);
                }
                StartCoroutine(UpdateADREMOVEInfo());
                break;

            // Handled the same way as ninjatraning_5000gold.
            case "5000gold":

                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 5000);
                if (PlayerPrefs.GetInt("CHALLENGE") >= 10)
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5천)골드 구매", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);
                }
                else
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5천)골드 구매", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);
                }
                GameObject.Find("DataManager").GetComponent<CUserInfoManager>().UpdateUserGold();
                _ShopPanelAnalCheck.GoldUpdate();
                break;

            // Handled the same way as ninjatraning_50000gold.
            case "50000gold":
                PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + 50000);
                if (PlayerPrefs.GetInt("CHALLENGE") >= 10)
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5만)골드 구매", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "0" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);
                }
                else
                {
                    GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("(5만)골드 구매", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", "00" + PlayerPrefs.GetInt("CHALLENGE") + "회_챌린지 플레이", 1);
                }
                GameObject.Find("DataManager").GetComponent<CUserInfoManager>().UpdateUserGold();
                _ShopPanelAnalCheck.GoldUpdate();
                break;
        }
    }

    /// <summary>
    /// A failed purchase changes no flag, no gold and no panel.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }

    /// <summary>
    /// Posts the device id with ADREMOVE=1 so the server records the purchase. The button is hidden
    /// once the request finishes, whether or not it returned an error.
    /// </summary>
    IEnumerator UpdateADREMOVEInfo()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", SystemInfo.deviceUniqueIdentifier);
        form.AddField("ADREMOVE", 1);
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_iapcheck.php", form);
        yield return request;
        _ADREMOVEBTN.SetActive(false);
    }

    /// <summary>
    /// Because the flag is checked on every frame, a purchase or restore that sets it hides the
    /// button on the next frame without any further call.
    /// </summary>
    void Update()
    {
        if (PlayerPrefs.GetString("ADREMOVE") == "YES")
        {
            _ADREMOVEBTN.SetActive(false);
        }
    }

    /// <summary>
    /// Entry point for restoring a purchase. The loading panel stays up until the request and the
    /// extra one-second wait are done.
    /// </summary>
    public void CheckADREMOVEInfo()
    {
        _ServerLodingPanel.SetActive(true);
        StartCoroutine(CheckAdREmoveInfo());
    }

    /// <summary>
    /// Asks the server whether this device id has a recorded ad-removal purchase.
    /// </summary>
    IEnumerator CheckAdREmoveInfo()
    {
        if (SystemInfo.deviceUniqueIdentifier == null)
        {
            StopCoroutine(CheckAdREmoveInfo());
        }

        WWWForm form = new WWWForm();
        form.AddField("ID", SystemInfo.deviceUniqueIdentifier);
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_iapcheck2.php", form);
        yield return request;
        // This extra pause keeps the loading panel visible for at least one second after the
        // response.
        yield return new WaitForSeconds(1f);

        // On a request error the failure panel is shown and the response body is never read.
        if (request.error != null)
        {
            _ServerLodingPanel.SetActive(false);
            _ReStoreFailPanel.SetActive(true);
            _ReStoreFailPanel.GetComponent<Animator>().Play("Action");
        }
        else
        {
            _ServerLodingPanel.SetActive(false);
            // The reply must be a JSON object with a MSG key. Only the exact text CHECK_SUCESS
            // counts as a restored purchase, and any other message shows the failure panel.
            Dictionary<string, object> decoded = MiniJSON.jsonDecode(request.text) as Dictionary<string, object>;
            Debug.Log(decoded["MSG"].ToString());
            if (decoded["MSG"].ToString() == "CHECK_SUCESS")
            {
                Debug.Log("??");
                // Setting the flag lets Update hide the ad-remove button. Nothing is posted back
                // to the server on this path.
                PlayerPrefs.SetString("ADREMOVE", "YES");

                _ReStoreSuccessPanel.SetActive(true);
                _ReStoreSuccessPanel.GetComponent<Animator>().Play("Action");
              
            }
            else
            {
                _ReStoreFailPanel.SetActive(true);
                _ReStoreFailPanel.GetComponent<Animator>().Play("Action");

            }

        }

    }

}
