/*
 * Handles pausing and leaving a game scene. Escape or the pause button freezes time and shows the
 * pause panel. The lobby and fade-scene buttons restore time, count ad triggers and load another
 * scene. Time.timeScale is the shared state, and every exit path sets it back to 1 before a scene
 * load or Invoke.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class CPauseManager : MonoBehaviour
{
    public GameObject _PausePanel;
    public Animator _PasueAni;
    public string StageInfo;

    public GameObject _FadePanel;
    public Animator _PasueBtnAni;

    public bool _isPause;

    public GameObject Check1Panel;
    public GameObject Check2Panel;
    private void Update()
    {
        // Escape toggles pause only in scenes named _game and _Challenge, and never while either
        // check panel is open.
        if (Application.loadedLevelName == "_game")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {

                if (!Check1Panel.activeSelf && !Check2Panel.activeSelf)
                {
                    _isPause = !_isPause;
                    if (_isPause)
                    {
                        OpenPauseBtn();
                    }
                    else
                    {
                        ClosePausePanel();
                    }
                }
            }
        }else if (Application.loadedLevelName == "_Challenge")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // In _Challenge an open Check1Panel takes the Escape press instead of pausing.
                if (Check1Panel.activeSelf)
                {
                    Check1Panel.GetComponent<CC_MissionPanel>().UpdateWind();
                }else
                { 
                    if (!Check1Panel.activeSelf && !Check2Panel.activeSelf)
                    {
                        _isPause = !_isPause;
                        if (_isPause)
                        {
                            OpenPauseBtn();
                        }
                        else
                        {
                            ClosePausePanel();
                        }
                    }
                }
            }
        }
       
    }

    public void OpenPauseBtn()
    {

        // Setting the flag here keeps the Escape toggle in step when pause is opened from a
        // button.
        _isPause = true;
        // A time scale of 0 also freezes Invoke delays and WaitForSeconds, including the cells'
        // move coroutines.
        Time.timeScale = 0f;
        _PausePanel.SetActive(true);

        _PasueBtnAni.Play("Action");
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        _PasueAni.Play("MissionStart");
    }

    public void ClosePausePanel()
    {
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        _isPause = false;
        Time.timeScale = 1f;
        _PausePanel.SetActive(false);
    }
    public void ToLobyBtn()
    {
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        Destroy(GameObject.Find("StageLoadInfoManager"));
        CCheckList._IsList = true;

        if(StageInfo == "ChallengeManager")
        {
            CCheckList._IsChallenge = true;
        }
        else
        {
            CCheckList._IsChallenge = false;
        }


        // A clear count of one or more shows an interstitial ad and resets the counter.
        if(CAdmobCountCheck.AdsClearCount >= 1)
        {
            CAdmobCountCheck.ShowInterestialAds();
            CAdmobCountCheck.AdsClearCount = 0;
        }

        // Restored before Invoke, because under the pause panel's time scale of 0 the 0.3 s Invoke
        // would never fire.
        Time.timeScale = 1f;
        _FadePanel.SetActive(true);
        Invoke("LoadLobyScene", 0.3f);
    }

    void LoadLobyScene()
    {
        SceneManager.LoadScene("_loby");
    }

    public void LoadFadeScene()
    {
        // Ad counting applies only once the saved STAGE value is 5 or more. Counts 0, 1 and 2 just
        // increment, so every fourth qualifying call shows an ad.
        if (PlayerPrefs.GetInt("STAGE") >= 5)
        {
            if (CAdmobCountCheck.AdsClickCount >= 3)
            {
                CAdmobCountCheck.ShowInterestialAds();
                CAdmobCountCheck.AdsClickCount = 0;
            }
            else
            {
                CAdmobCountCheck.AdsClickCount++;
            }
        }
        Camera.main.GetComponent<CBgmController>().BtnClickSound();
        // Saves the main camera AudioSource's playback time under "BGM" before the scene changes.
        PlayerPrefs.SetFloat("BGM", Camera.main.GetComponent<AudioSource>().time);
        Time.timeScale = 1f;
        SceneManager.LoadScene("_FadeScene");
    }
}
