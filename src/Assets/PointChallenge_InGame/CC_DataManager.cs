/*
 * Runs a challenge from first stage to result screen. Each stage's values come from a
 * comma-separated row of the loaded challenge data, and the matching pattern is switched on.
 * Pattern code raises Step and calls CheckStep; once Step passes MaxStep the reward is added and
 * the next row is loaded. After three stages the run ends in a chain of coroutines: the medal
 * total is posted, the rank is fetched, and the result panel is filled and shown, with medal,
 * rank, gold and challenge counts kept in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
public class CC_DataManager : MonoBehaviour {
    public int StageCount = 1;
    private CChallengeLoadData _ChalleneData;
    public CC_PattenController _PattenController;
    public Transform _TargetGenPos;
    public CC_WindController _WindController;

    //히한 변수.
    public int Step;
    /// <summary>
    /// Filled from columns 2 to 9 of the current row. CurrentType minus 60 selects the pattern, so
    /// a type of 62 gives pattern index 2.
    /// </summary>
    public int CurrentType;
    public int CurrentReWard;
    public int CurrentClearScore;
    public int CurrentMinWind;
    public int CurrentMaxWind;
    public int CurrentWindChangeIndex;
    public int CurrentTargetNum;
    public int MaxStep;
    public string[] CurrentData;
    public CC_Patten8 _Patten8;
    public CC_ScoreController _ScoreController;
    public GameObject _ChallengeReSultPanel;
    public Text _UserScoreText;
    public Text _UserGoldText;
    public Text _MedalText;
    public Text _RankText;
    private CC_LimitController _LimitController;
    public CRankingUpPanel _RankUpPanel;
    // Use this for initialization
    void Start () {
        _ChalleneData = GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>();
        _LimitController = GameObject.Find("ChallengeManager").GetComponent<CC_LimitController>();
        // With int arguments Random.Range excludes the upper bound, so PlayStyle is 1 or 2. Style
        // 1 plays rows 1 to 3 and style 2 plays rows 4 to 6.
        int PlayStyle = Random.Range(1, 3);
        Debug.Log("PK : " + PlayStyle + " 입니다.");

        if (PlayStyle == 1)
        {
            StartData(1);
            Step = 1;
        }
        else
        if(PlayStyle == 2)
        {
            StartData(4);
            StageCount = 4;
            Debug.Log("StartData : ");
        }
    }
    
    //값을 시작할떄.
    void StartData(int index)  
    {
        // Same parse as StartParsingDataCoroutine, but without its 1.5 second wait. A row with
        // fewer than ten fields, or a non-numeric field, throws.
        Debug.Log("StartData index : " + index );
        string[] StartData = _ChalleneData._ChallengeDatas[index].Split(',');
        //시작
        CurrentType = int.Parse(StartData[2]);
        CurrentReWard = int.Parse(StartData[3]);
        CurrentClearScore = int.Parse(StartData[4]);
        CurrentMinWind = int.Parse(StartData[5]);
        CurrentMaxWind = int.Parse(StartData[6]);
        CurrentWindChangeIndex = int.Parse(StartData[7]);
        CurrentTargetNum = int.Parse(StartData[8]);
        MaxStep = int.Parse(StartData[9]);
        _ScoreController.UpdateScore(CurrentClearScore);
        _PattenController.ResetTypes(CurrentType - 60);
    }

    /// <summary>
    /// With MaxStep 5, the call that sees Step at 6 adds the reward to MyGold, moves StageCount on
    /// and sets Step back to 1. That gold reaches PlayerPrefs only when the result panel opens.
    /// </summary>
    public void CheckStep()
    {
        Debug.Log("체크스텝 진입");
        if (Step > MaxStep)
        {
            _ScoreController.MyGold += CurrentReWard;
            StageCount++;
            Step = 1;
            StartParsingData(StageCount);
        }
    }

    /// <summary>
    /// The test index &gt; 1 &amp;&amp; index % 3 == 1 holds for 4, 7, 10 and so on. A run started
    /// at row 1 therefore ends on reaching 4, and one started at 4 ends on reaching 7.
    /// </summary>
    public void StartParsingData(int index) //여기서 분기 .
    {
        Debug.Log("현재 StageCount값 : " + index);
        _PattenController.ReMovePreviousTypes();
        if(index >1 && index % 3 == 1) //3판의.말도안되는 패턴이 끝나는 패턴.
        {
            Invoke("ShowChallengeEndPanel", 1f);
        }
        else
        {
            StartCoroutine(StartParsingDataCoroutine(index));
        }
    }

    public void ShowChallengeEndPanel() //챌린지 게임의 종료.
    {
        Debug.Log("챌린지게임종료");
        StartCoroutine(UpdatePlayerMedalInfo());
    }

    /// <summary>
    /// Posts the stored medals plus this score's medals. Once the request returns, that same total
    /// is stored locally, since the response is not checked.
    /// </summary>
    IEnumerator UpdatePlayerMedalInfo()
    {
        yield return new WaitForSeconds(0.8f);
        string MedalUpdateAddress = "http://203.0.113.10/NINJATRANING/_updatescore.php";
        WWWForm form = new WWWForm();
        form.AddField("ID", PlayerPrefs.GetString("ID"));
        form.AddField("MEDAL", PlayerPrefs.GetInt("MEDAL") + MEDAL(_ScoreController.MyScore));

        WWW request = new WWW(MedalUpdateAddress, form);
        yield return request;
        PlayerPrefs.SetInt("MEDAL", PlayerPrefs.GetInt("MEDAL") + MEDAL(_ScoreController.MyScore));
        StartCoroutine(LoadPlayerRank());
    }

    IEnumerator LoadPlayerRank()
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", PlayerPrefs.GetString("ID"));
        string PlayerRankAddress = "http://203.0.113.10/NINJATRANING/_rank.php";
        WWW request = new WWW(PlayerRankAddress, form);
        yield return request;
        Dictionary<string, object> PlayerReturnData = GameData.MiniJSON.jsonDecode(request.text) as Dictionary<string, object>;
        // A reply that does not decode to a dictionary keeps the stored rank. A decoded reply must
        // hold an integer under COUNT.
        int Rank = PlayerReturnData == null ? PlayerPrefs.GetInt("RANK") : (int.Parse(PlayerReturnData["COUNT"].ToString()));

        // A smaller number is a higher rank, so this branch shows the rank-up panel with old and
        // new ranks and does not store RANK. The else branch stores the fetched rank and opens the
        // result panel.
        if (Rank < PlayerPrefs.GetInt("RANK"))
        {
            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect7();
            _RankUpPanel.ShowRankUpPanel(PlayerPrefs.GetInt("RANK"), Rank);
            _UpImage.sprite = _UpImageSprite[0];
            _UpImage.color = new Vector4(0.525f, 0.918f, 0.329f, 1);
        }
        else
        {
            PlayerPrefs.SetInt("RANK", Rank);
            SHowRankEndPanel();
        }
        //랭킹업데이트되고나면 챌린지 끝 패널.온.
    }

    public void SHowRankEndPanel()
    {
        StartCoroutine(ShowChallengeEndPanelOn());
    }

    IEnumerator ShowChallengeEndPanelOn()
    {
        yield return null;
        int index = PlayerPrefs.GetInt("CHALLENGE", 0);
        GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("챌린지", (CurrentType - 50) + "_레벨 종료", (CurrentType - 50) + "_레벨 종료", CurrentType);
        index++;
        PlayerPrefs.SetInt("CHALLENGE", index);
         // Runs from 0 to the new count inclusive. With a count of 10, values 0 to 10 go to the
         // leaderboard and the 1 and 10 achievements are reported.
         if(CNetWorkManager._IsGoogleLogin){for (int i = 0; i <= index; i++) { CheckGooglePlayAcievement(i); }}
        _UserScoreText.text = _ScoreController.MyScore.ToString();
        _UserGoldText.text = "+" + _ScoreController.MyGold ;
        _MedalText.text = "+" + MEDAL(_ScoreController.MyScore);
        _RankText.text = (PlayerPrefs.GetInt("RANK")).ToString();
        PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") + _ScoreController.MyGold);
        _ChallengeReSultPanel.SetActive(true);
    }

    /// <summary>
    /// Bands are 0-399 → 0, 400-699 → 5, 700-899 → 10, 900-1099 → 20, 1100-1199 → 30, 1200-1299 →
    /// 50, and 1300 and up → 80. A score of 750 returns 10, and a negative score matches no band
    /// and returns 0.
    /// </summary>
    int MEDAL(int SCORE)
    {
        int MEDALCOUNT = 0;

        if (SCORE >= 0 && SCORE <= 399)
        {
            MEDALCOUNT = 0;
        }
        else if (SCORE > 399 && SCORE <= 699)
        {
            MEDALCOUNT = 5;
        }
        else if (SCORE > 699 && SCORE <= 899)
        {
            MEDALCOUNT = 10;
        }
        else if (SCORE > 899 && SCORE <= 1099)
        {
            MEDALCOUNT = 20;
        }
        else if (SCORE > 1099 && SCORE <= 1199)
        {
            MEDALCOUNT = 30;
        }
        else if (SCORE > 1199 && SCORE <= 1299)
        {
            MEDALCOUNT = 50;
        }
        else if (SCORE >= 1300)
        {
            MEDALCOUNT = 80;
        }

        return MEDALCOUNT;
    }

    IEnumerator StartParsingDataCoroutine(int index)
    {
        Debug.Log("index : " + index);
        string[] StartData = _ChalleneData._ChallengeDatas[index].Split(',');
        //시작
        CurrentType = int.Parse(StartData[2]);
        CurrentReWard = int.Parse(StartData[3]);
        CurrentClearScore = int.Parse(StartData[4]);
        CurrentMinWind = int.Parse(StartData[5]);
        CurrentMaxWind = int.Parse(StartData[6]);
        CurrentWindChangeIndex = int.Parse(StartData[7]);
        CurrentTargetNum = int.Parse(StartData[8]);
        MaxStep = int.Parse(StartData[9]);
        _ScoreController.UpdateScore(CurrentClearScore);
        // The clear score updates at once, while the pattern switch waits 1.5 seconds.
        yield return new WaitForSeconds(1.5f);
        _PattenController.ResetTypes(CurrentType - 60);
    }

    /// <summary>
    /// Reports full progress for the achievements at 1, 10 and 100 through Unity's Social API. For
    /// any count it also posts the count as a leaderboard score.
    /// </summary>
    public void CheckGooglePlayAcievement(int ChallengeCount)
    {
        switch (ChallengeCount)
        {
            case 1:
                Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0f, AchievementCallback);
                break;
            case 10:
                Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0f, AchievementCallback);
                break;
            case 100:
                Social.ReportProgress("ACHIEVEMENT_ID_100", 100.0f, AchievementCallback);
                break;
            default:
                break;
        }

        Social.ReportScore(ChallengeCount, "LEADERBOARD_ID", LeaderBoardCallBack);

    }

    public void AchievementCallback(bool result)
    {

    }
    public void LeaderBoardCallBack(bool result)
    {

    }
    public Sprite[] _UpImageSprite;
    public Image _UpImage;

}
