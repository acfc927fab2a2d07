/*
 * Builds the lobby's stage grid from a text asset of comma-separated rows. SortData is the entry
 * point: it splits the asset into lines and calls BuildStagePrefabs. BuildStagePrefabs makes one
 * CStageInfo button for each line after the first and lays them out four to a row. It then scrolls
 * the grid to the page for the saved STAGE and unlocks stages up to the user's best. CStageInfo
 * later calls NextInfoAdd to forward a raw row.
 */
using UnityEngine;
using System.Collections.Generic;

public class CTotalDataManager : MonoBehaviour
{
    public TextAsset _TotalData;

    /// <summary>
    /// Raw lines of _TotalData; index 0 is never turned into a button.
    /// </summary>
    public string[] _StageData;

    List<CStageInfo> _StageInfoList;

    public CUserInfoManager _UserInfoManager;

    public CNextStageLoadInfo _NextLoadInfo;

    public GameObject _StagePrefab;
    public Transform _Contents;
    public RectTransform _ContentRect;

    /// <summary>
    /// Indexed by line number, so slot 0 stays null.
    /// </summary>
    public CStageInfo[] _StageInfos;

    public void SortData()
    {
        _StageData = _TotalData.text.Split('\n');

        BuildStagePrefabs();
    }

    void LoadBestLevelUpdate()
    {
        // Clamps the best stage to 100, writing the value back, then opens the first
        // _UserBestStage buttons; a best of 3 opens list entries 0 to 2.
        if (_UserInfoManager._UserBestStage >= 100)
        {
            _UserInfoManager._UserBestStage = 100;
        }

        for (int i = 0; i < _UserInfoManager._UserBestStage; i++)
        {
            _StageInfoList[i]._IsOpen = true;
            _StageInfoList[i].ChangeColor();
        }
    }

    public void NextInfoAdd(string NextStageData)
    {
        _NextLoadInfo.NextStageLoadInfo(NextStageData);
    }

    void BuildStagePrefabs()
    {
        _StageInfos = new CStageInfo[_StageData.Length];

        _StageInfoList = new List<CStageInfo>();

        // Grid origin and spacing: columns sit at x = -250, -75, 100 and 275, then x resets and y
        // drops by 170.
        float x = -250f;
        float y = 2080f;

        float addx = 175;
        float addy = 170f;

        int CountNum = 0;

        for (int i = 1; i < _StageData.Length; i++)
        {
            //스테이지 한장 정보
            string[] StageInfo = _StageData[i].Split(',');

            GameObject _StageClone = Instantiate(_StagePrefab, Vector2.zero, Quaternion.identity);

            _StageInfoList.Add(_StageClone.GetComponent<CStageInfo>());
          
            CStageInfo _StageCloneInfo = _StageClone.GetComponent<CStageInfo>();

            // Field 1 is not read; fields 2 to 15 map to the stage parameters in order, and field
            // 14 stays a string.
            _StageCloneInfo._StageNum = int.Parse(StageInfo[0]);
            _StageCloneInfo._TypeNum = int.Parse(StageInfo[2]);
            _StageCloneInfo._TypeImageNum = int.Parse(StageInfo[3]);
            _StageCloneInfo._ClearReWardNum = int.Parse(StageInfo[4]);
            _StageCloneInfo._FailReWardNum = int.Parse(StageInfo[5]);
            _StageCloneInfo._ClearScoreNum = int.Parse(StageInfo[6]);
            _StageCloneInfo._LimitNum = int.Parse(StageInfo[7]);
            _StageCloneInfo._MinWindNum = int.Parse(StageInfo[8]);
            _StageCloneInfo._MaxWindNum = int.Parse(StageInfo[9]);
            _StageCloneInfo._ChangeWind = int.Parse(StageInfo[10]);
            _StageCloneInfo._TargetIndexNum = int.Parse(StageInfo[11]);
            _StageCloneInfo._StepNum = int.Parse(StageInfo[12]);
            _StageCloneInfo._BgNum = int.Parse(StageInfo[13]);
            _StageCloneInfo._MissionInfoNum = StageInfo[14];
            _StageCloneInfo._MissionMaxScore = int.Parse(StageInfo[15]);

            _StageCloneInfo.InsertStageNum();

            _StageClone.transform.SetParent(_Contents);

            _StageClone.GetComponent<RectTransform>().anchoredPosition = new Vector2(x, y);

            x += addx;

            CountNum += 1;

            if (CountNum > 3)
            {
                CountNum = 0;
                x = -250f;
                y -= addy;
            }
            
            _StageInfos[i] = _StageCloneInfo;

        }

        ///////회원정보의 최고 스테이지에따라 스테이지페이지 이동

        if (PlayerPrefs.GetInt("STAGE") >= 0 && PlayerPrefs.GetInt("STAGE") <= 24)
        {
            // Scroll offsets by saved STAGE: 0–24, 25–48, 49–72 and 73–76 each map to a fixed
            // page, and any other value, including a negative one, uses 3792.
            _ContentRect.anchoredPosition = new Vector2(_ContentRect.anchoredPosition.x, 550f);
        }
        else if (PlayerPrefs.GetInt("STAGE") >= 25 && PlayerPrefs.GetInt("STAGE") <= 48)
        {
            _ContentRect.anchoredPosition = new Vector2(_ContentRect.anchoredPosition.x, 1587f);
        }
        else if (PlayerPrefs.GetInt("STAGE") >= 49 && PlayerPrefs.GetInt("STAGE") <= 72)
        {
            _ContentRect.anchoredPosition = new Vector2(_ContentRect.anchoredPosition.x, 2606f);
        }
        else if (PlayerPrefs.GetInt("STAGE") >= 73 && PlayerPrefs.GetInt("STAGE") <= 76)
        {
            _ContentRect.anchoredPosition = new Vector2(_ContentRect.anchoredPosition.x, 3601f);
        }
        else
        {
            _ContentRect.anchoredPosition = new Vector2(_ContentRect.anchoredPosition.x, 3792f);
        }

        // Runs last so the buttons exist before they are unlocked.
        LoadBestLevelUpdate();
    }

    string SelectStageData(int SelectStageNum)
    {
        return _StageData[SelectStageNum];
    }
}
