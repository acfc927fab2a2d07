/*
 * Tracks the stage score and a mission counter shown as current/target, then decides between clear
 * and retry. CTarget calls UpdateScore on each hit. CheckClearScore either pauses the game and
 * shows the clear panel after a delay, or removes objects tagged gabage and spawns a new player
 * through CPlayManager. On a clear, CheckBestScore advances the saved STAGE and adds the clear
 * reward to GOLD. When the player is signed in to Google, it also reports achievements and
 * leaderboard scores through Unity's Social API.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CScoreController : MonoBehaviour
{
    CStageLoadInfoManager _StageLoadInfo;

    public CPlayManager _PlayManager;
    public CUIManager _UIManager;

    public GameObject _MissionClearPanel;

    public int ClearScore;
    public int CurrentScore;
    public int MissionCurrentScore;
    public int MissionClearScore;

	public Text _ScoreText;

    public CPatten10 _Patten10;
	
	/// <summary>
	/// UpdateScore reads _StageLoadInfo, so it must not run before this Start; the UpdateScore(0)
	/// call below draws the starting counter.
	/// </summary>
	void Start ()
    {
        ClearScore = 999;

        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();

        ClearScore = _StageLoadInfo.ClearScoreNum;
        MissionClearScore = _StageLoadInfo.MissionMaxScore;

        UpdateScore(0);

        if(_StageLoadInfo.TypeNum == 9)
        {
            _Patten10.Patten10ScoreReset();
        }
	}

    public void UpdateScore(int TargetScore)
    {
        CurrentScore += TargetScore;

        // For the TypeNums below, the mission counter is the total score divided by ten and
        // truncated, so 257 points shows 25.
        if (_StageLoadInfo.TypeNum == 3)
        {
            MissionCurrentScore = CurrentScore / 10;
        }
        
        if(_StageLoadInfo.TypeNum == 4)
        {
            MissionCurrentScore = CurrentScore / 10;
        }else if(_StageLoadInfo.TypeNum == 5)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 6)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 8)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 13)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 14)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 15)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 16)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 18)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 23)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 24)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 25)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 26)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 28)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 33)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 35)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 36)
        {
            MissionCurrentScore = CurrentScore / 10;
        } else if (_StageLoadInfo.TypeNum == 46)
        {
            MissionCurrentScore = CurrentScore / 10;
        }
        else if (CurrentScore >= ClearScore && _StageLoadInfo.TypeNum != 3 && _StageLoadInfo.TypeNum != 4 && _StageLoadInfo.TypeNum != 5 && _StageLoadInfo.TypeNum != 6 && _StageLoadInfo.TypeNum != 8 && _StageLoadInfo.TypeNum != 13 && _StageLoadInfo.TypeNum != 14 && _StageLoadInfo.TypeNum != 15 && _StageLoadInfo.TypeNum != 18 && _StageLoadInfo.TypeNum != 23 && _StageLoadInfo.TypeNum != 24 && _StageLoadInfo.TypeNum != 25 && _StageLoadInfo.TypeNum != 28 && _StageLoadInfo.TypeNum != 33 && _StageLoadInfo.TypeNum != 35)
        {
            // Every other TypeNum adds one mission step on each UpdateScore call once CurrentScore
            // has reached ClearScore, including calls that add 0 points.
            MissionCurrentScore++;
        }

        // Displayed as, for example, "25/30" from MissionCurrentScore and MissionMaxScore.
        _ScoreText.text = MissionCurrentScore + "/" + MissionClearScore;

        Debug.Log("미션클리어스코어 : " + MissionClearScore);
    }

    public void CheckClearScore()
    {
        StartCoroutine(CHeckCLearScoreCoroutine());
    }

    IEnumerator CHeckCLearScoreCoroutine()
    {
        if (CurrentScore >= ClearScore)
        {
            // WaitForSeconds uses scaled time, so the wait must finish before timeScale is set to
            // 0 below; both branches wait 1.5 s.
            if(_StageLoadInfo.TypeNum == 9)
            {
                yield return new WaitForSeconds(1.5f);
            }else{
                yield return new WaitForSeconds(1.5f);    
            }

            // A timeScale of 0 freezes physics and scaled timers while the clear panel is shown.
            Time.timeScale = 0;

            _MissionClearPanel.SetActive(true);

            CheckBestScore();
        }
        else
        {
            // Not cleared: leftover objects tagged gabage are removed before a fresh player is
            // spawned.
            GameObject[] GabageList = GameObject.FindGameObjectsWithTag("gabage");

            foreach(GameObject Gabage in GabageList)
            {
                Destroy(Gabage);
            }

            _PlayManager.MakePlayerPrefabs();
        }
    }

    void CheckBestScore()
    {
        int clearReWard = _StageLoadInfo.ClearReWardNum;
        _UIManager.UpdateNextStageInfo();

        // A missing STAGE counts as 1, so the first clear stores 2.
        int recentClearindex = PlayerPrefs.GetInt("STAGE", 1);

        PlayerPrefs.SetInt("STAGE", recentClearindex + 1);

        if (CNetWorkManager._IsGoogleLogin)
        {
            // Reports indices 0 through the old STAGE inclusive, so every passed milestone is sent
            // again on each clear; with STAGE 10, indices 0 to 10 are sent.
            for (int i = 0; i <= recentClearindex; i++)
            {
                CheckGooglePlayAcievement(i);
            }
        }

        Debug.Log("현재 스테이지 레벨 : " + _StageLoadInfo.StageNum);

        // A stage number of 100 or more pins STAGE at 101, overriding the increment above.
        if(_StageLoadInfo.StageNum >= 100)
        {
            PlayerPrefs.SetInt("STAGE", 101);
        }

        // The reward is added to the saved gold; a missing GOLD key counts as 0.
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + clearReWard);
    }

    //구글 업적
    public void CheckGooglePlayAcievement(int ClearStageIndex)
    {
        // Only indices 1, 10, 30, 50 and 100 report an achievement at 100 percent progress. Every
        // index, milestone or not, is then also sent as a leaderboard score.
        switch (ClearStageIndex)
        {
            case 1:
                Social.ReportProgress("ACHIEVEMENT_ID_STAGE_1", 100, AchievementCallback);
                break;

            case 10:
                Social.ReportProgress("ACHIEVEMENT_ID_STAGE_10", 100, AchievementCallback);
                break;

            case 30:
                Social.ReportProgress("ACHIEVEMENT_ID_STAGE_30", 100, AchievementCallback);
                break;

            case 50:
                Social.ReportProgress("ACHIEVEMENT_ID_STAGE_50", 100, AchievementCallback);
                break;

            case 100:
                Social.ReportProgress("ACHIEVEMENT_ID_STAGE_100", 100, AchievementCallback);
                break;

            default:
                break;
        }

        //클리어 스테이지로 점수 보냄
        Social.ReportScore(ClearStageIndex, "LEADERBOARD_ID", LeaderBoardCallBack);
    }

    /// <summary>
    /// Both callbacks ignore their result and exist only to match the Social API signature.
    /// </summary>
    public void AchievementCallback(bool result)
    {
    }

    public void LeaderBoardCallBack(bool result)
    {
    }
}
