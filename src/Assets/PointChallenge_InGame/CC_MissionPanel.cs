/*
 * Drives a challenge panel. While it is shown the game is paused, and its button can apply the
 * next wind and hide it. The result panel's exits either restart the challenge or return to the
 * lobby; both count toward an interstitial ad, restore time scale and reset the shot limit before
 * loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class CC_MissionPanel : MonoBehaviour {
    public CC_PlayManager _PlayManager;
    public CC_WindController _WindController;
    private CChallengeLoadData _ChallengeData;
    public GameObject _PausePanel;

    #region updateCode

    // Use this for initialization
    void Start()
    {
        // At time scale 0, WaitForSeconds and Invoke stop until an exit sets it back to 1.
        Time.timeScale = 0;
        _ChallengeData = GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Only the object with this exact name reacts to Escape.
            if (gameObject.name == "ChallengeReSultPanel")
            {
                ToLoby();
            }
        }
    }
    #endregion
    #region MyMethod
    public void UpdateWind()
    {
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        _WindController.UpdateWind();
        gameObject.SetActive(false);
    }
    
    public void ToLoby()
    {
        GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("챌린지", "다시시작", "다시시작", 1);
        // The counter goes 0, 1, 2, 3, so the ad shows on every fourth exit and the counter
        // returns to 0.
        if (CAdmobCountCheck.AdsClickCount >= 3)
        {
            CAdmobCountCheck.ShowInterestialAds();
            CAdmobCountCheck.AdsClickCount = 0;
        }
        else
        {
            CAdmobCountCheck.AdsClickCount += 1;
        }
        Time.timeScale = 1;
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        // RENTAL 0 gives the default 14 shots; any other value uses the stored LIMIT.
        if (PlayerPrefs.GetInt("RENTAL") == 0)
        {
            _ChallengeData.LimitNum = 14;
        }
        else
        {
            _ChallengeData.LimitNum = PlayerPrefs.GetInt("LIMIT");
        }
        SceneManager.LoadScene("_FadeScene_Challenge");
    }

    public void ToList()
    {
        GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("챌린지", "목록이동", "목록이동", 1);
        if (CAdmobCountCheck.AdsClickCount >= 3)
        {
            CAdmobCountCheck.ShowInterestialAds();
            CAdmobCountCheck.AdsClickCount = 0;
        }
        else
        {
            CAdmobCountCheck.AdsClickCount += 1;
        }
        Time.timeScale = 1;
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        if (PlayerPrefs.GetInt("RENTAL") == 0)
        {
            _ChallengeData.LimitNum = 14;
        }
        else
        {
            _ChallengeData.LimitNum = PlayerPrefs.GetInt("LIMIT");
        }//챌린지 로비창으로.
        CCheckList._IsChallenge = true;
        // ToLoby keeps the load-data object, while this path destroys it before loading the lobby.
        Destroy(GameObject.Find("StageLoadInfoManager"));
        SceneManager.LoadScene("_loby");

    }
    #endregion
}
