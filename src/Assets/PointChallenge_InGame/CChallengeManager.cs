/*
 * Starts a challenge from the lobby. ChallengePlayNetWorkConnectCheck shows a loading panel and
 * asks CNetWorkManager to check the connection. NetWorkConnectSuccess and NetWorkConnectFail both
 * hide that panel; failure shows an error panel. Success goes on to GoChallengeScene, which logs a
 * play event, plays the button feedback, shows the fade image and loads _FadeScene_Challenge after
 * 0.5 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CChallengeManager : MonoBehaviour
{

    public GameObject _FadeOutImage;
    CUserInfoManager _UserInfoManager;
    AudioSource _Audiosource;
    public Animator _ChallengePlayBtn;
    public CNetWorkManager _NetWorkManager;
    public GameObject _NetWorkConnectErrorpanel;
    public GameObject _RankServerLodingPanel;

    void Start()
    {
        _Audiosource = Camera.main.GetComponent<AudioSource>();
        _UserInfoManager = GameObject.Find("DataManager").GetComponent<CUserInfoManager>();
    }
    public void ChallengePlayNetWorkConnectCheck()
    {
        _RankServerLodingPanel.SetActive(true);
        _NetWorkManager.Challenge_PlayBtnConnectCheck();
    }
	public void NetWorkConnectSuccess()//문제가 없으면.
	{
        _RankServerLodingPanel.SetActive(false);
        GoChallengeScene();
	}
    public void NetWorkConnectFail()
    {
        _RankServerLodingPanel.SetActive(false);
        _NetWorkConnectErrorpanel.SetActive(true);
    }

    public void GoChallengeScene()
    {
        // The saved CHALLENGE count is sent both as the event label text and as its value.
        GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("챌린지", "플레이횟수", PlayerPrefs.GetInt("CHALLENGE").ToString(), PlayerPrefs.GetInt("CHALLENGE"));
        _ChallengePlayBtn.Play("Pressed");
        _Audiosource.PlayOneShot(_UserInfoManager._BtnClickSound);
        _FadeOutImage.SetActive(true);
        Invoke("LoadChallengeScene", 0.5f);
    }

    void LoadChallengeScene()
    {
        SceneManager.LoadScene("_FadeScene_Challenge");
    }

}
