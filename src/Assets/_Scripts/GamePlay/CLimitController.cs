using UnityEngine;
using UnityEngine.UI;

public class CLimitController : MonoBehaviour
{
    public int LimitNum; //남은 표창 수
    public int ChangeWind; //바람이 바뀌는 표창 수
    public int WindCount;
    public Text _LimitText;

    private CStageLoadInfoManager _StageLoadInfo;

    public CPlayManager _PlayManager;
    public CWindController _WindController;
    public CScoreController _ScoreController;

    public GameObject _MissionFailPanel; //미션 실패 패널

    void Start()
    {
        _StageLoadInfo = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();

        LimitNum = _StageLoadInfo.LimitNum;
        ChangeWind = _StageLoadInfo.ChangeWind;

        _LimitText.text = "X" + LimitNum.ToString();
    }

    /// <summary>
    /// 표창이 맞을 때마다 제한 매수 감소
    /// </summary>
    public void UpdateLimitNum()
    {
        //패턴에서 LimitNum = 0 으로 실패 처리한 경우는 더 줄이지 않음
        if (LimitNum > 0)
        {
            LimitNum--;
        }
        _LimitText.text = "X" + LimitNum.ToString();
        _PlayManager._IsPlay = false;

        //남은 표창이 없는데 점수가 모자라면 미션 실패
        if (LimitNum <= 0 && _ScoreController.CurrentScore < _ScoreController.ClearScore)
        {
            // Returning here skips the wind change and CheckClearScore, so no new throwing star is
            // made after a failure.
            Invoke("LoadMissionFailPanel", 1.5f);
            return;
        }

        //ChangeWind 번 던질 때마다 바람 변경
        if (_ScoreController.CurrentScore < _ScoreController.ClearScore)
        {
            // WindCount counts throws since the last change. With ChangeWind 3, the wind changes
            // on every third throw that leaves the stage uncleared.
            WindCount++;
            if (WindCount >= ChangeWind)
            {
                WindCount = 0;
                _WindController.UpdateWindInfo();
            }
        }

        //클리어면 클리어 패널, 아니면 다음 표창 생성
        _ScoreController.CheckClearScore();
    }

    void LoadMissionFailPanel() //미션 실패 UI 띄우기
    {
        _MissionFailPanel.SetActive(true);
        _MissionFailPanel.GetComponentInChildren<Animator>().Play("Action");
        // Freezes scaled time until something resets timeScale.
        Time.timeScale = 0;
    }
}
