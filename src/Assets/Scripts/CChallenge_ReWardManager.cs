/*
 * Shows a loading panel while CNetWorkManager checks connectivity for the reward-gold button. The
 * success handler hides the panel and loads the reward ad; the fail handler hides it and shows the
 * error panel.
 */
using UnityEngine;
public class CChallenge_ReWardManager : MonoBehaviour
{
    public CNetWorkManager _NetWorkManager;
    public CReWardAdsManager _ReWardAdsManager;

    public GameObject _ServerLodingPanel;

    public GameObject _NetWorkErrorPanel;

    public void ReWardGoldBtnNetWorkConnectCheck()
    {
        _ServerLodingPanel.SetActive(true);
        _NetWorkManager.Challenge_ReWardGoldBtnConnectCheck();
    }
    public void NetWorkConnectSuccess()
    {
        Debug.Log("동영상연결성공");
        _ServerLodingPanel.SetActive(false);
        _ReWardAdsManager.LoadAD();   
    }
    public void NetWorkConnectFail()
    {
        Debug.Log("동영상연결실패");
        _ServerLodingPanel.SetActive(false);
        _NetWorkErrorPanel.SetActive(true);
    }
}
