/*
 * Holds the selected stage's parameters, copied in by CStageInfo, across scene loads. Awake keeps
 * this object only when exactly one Data-tagged object exists; otherwise it unloads with its
 * scene.
 */
using UnityEngine;

//스토리 로딩 정보 , 싱글톤 구현 !
public class CStageLoadInfoManager : MonoBehaviour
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

    void Awake()
    {
        GameObject[] GMs = GameObject.FindGameObjectsWithTag("Data");

        if (GMs.Length == 1)
        {
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
