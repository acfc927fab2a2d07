/*
 * Copies one comma-separated stage record into these public fields by column position: columns 0
 * and 2 to 15 are read, column 1 never is, and column 14 stays text while the rest go through
 * int.Parse.
 */
using UnityEngine;

//다음 스테이지 정보 (클리어 후 CUIManager가 CStageLoadInfoManager로 복사)
public class CNextStageLoadInfo : MonoBehaviour
{
    public int StageNum;
    public int TypeNum;
    public int TypeImageNum;
    public int ClearReWardNum;
    public int FailReWardNum;
    public int ClearScoreNum;
    public int LimitNum;
    public int MinWindNum;
    public int MaxWindNum;
    public int ChangeWind;
    public int TargetIndexNum;
    public int StepNum;
    public int BgNum;
    public string MissionInfoNum;
    public int MissionMaxScore;

    public void NextStageLoadInfo(string NextStageData)
    {
        //스테이지 한장 정보
        string[] StageInfo = NextStageData.Split(',');

        // Fields are set in column order, so a record with fewer than 16 columns
        // (IndexOutOfRangeException) or a non-integer value (FormatException) throws partway and
        // leaves the earlier fields already overwritten.
        StageNum = int.Parse(StageInfo[0]);
        TypeNum = int.Parse(StageInfo[2]);
        TypeImageNum = int.Parse(StageInfo[3]);
        ClearReWardNum = int.Parse(StageInfo[4]);
        FailReWardNum = int.Parse(StageInfo[5]);
        ClearScoreNum = int.Parse(StageInfo[6]);
        LimitNum = int.Parse(StageInfo[7]);
        MinWindNum = int.Parse(StageInfo[8]);
        MaxWindNum = int.Parse(StageInfo[9]);
        ChangeWind = int.Parse(StageInfo[10]);
        TargetIndexNum = int.Parse(StageInfo[11]);
        StepNum = int.Parse(StageInfo[12]);
        BgNum = int.Parse(StageInfo[13]);
        MissionInfoNum = StageInfo[14];
        MissionMaxScore = int.Parse(StageInfo[15]);
    }
}
