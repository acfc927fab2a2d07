/*
 * Lobby stage button holding one stage's parameters, filled in by CTotalDataManager from a data
 * row. When the stage is open, LoadData copies every field into CStageLoadInfoManager, hands the
 * next row to CTotalDataManager, and loads the fade scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CStageInfo : MonoBehaviour
{
    public int _StageNum;
    public int _TypeNum;
    public int _TypeImageNum;
    public int _ClearReWardNum;
    public int _FailReWardNum;
    public int _ClearScoreNum;
    public int _LimitNum;
    public int _MinWindNum;
    public int _MaxWindNum;
    public int _ChangeWind;
    public int _TargetIndexNum;
    public int _StepNum;
    public int _BgNum;
    public string _MissionInfoNum;
    public int _MissionMaxScore;
    public bool _IsOpen;

    Animator _StageInfoAni; 
    public Text _StageNumText;

    CStageLoadInfoManager _LoadInfoManager;

    CTotalDataManager _TotalDataManager;

    AudioSource _MainAudiosource;
    AudioClip _ClickSoundl;

    /// <summary>
    /// Looks up managers by object name, so the StageLoadInfoManager and DataManager objects must
    /// exist in the scene when Start runs.
    /// </summary>
    void Start()
    {
        _StageInfoAni = GetComponent<Animator>();
        _LoadInfoManager = GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
        _TotalDataManager = GameObject.Find("StageLoadInfoManager").GetComponent<CTotalDataManager>();
        _MainAudiosource = Camera.main.GetComponent<AudioSource>();
        _ClickSoundl = GameObject.Find("DataManager").GetComponent<CUserInfoManager>()._BtnClickSound;
    }

    public void InsertStageNum()
    {
        _StageNumText.text = _StageNum.ToString();
        // For example, stage 7 shows "7" and the object is renamed "Stage7".
        gameObject.name = "Stage" + _StageNum.ToString();
    }

    public void ChangeColor()
    {
        // Locked stages keep the prefab's colours; only an open stage turns its image and number
        // opaque white, and nothing turns them back.
        if (_IsOpen)
        {
            GetComponent<Image>().color = new Vector4(1f, 1f, 1f, 1f);
            _StageNumText.color = new Vector4(1f, 1f, 1f, 1f);
        }
        
    }

    public void ClickToStageBtn()
    {
        _MainAudiosource.PlayOneShot(_ClickSoundl);
        _StageInfoAni.Play("StageBtn");
    }

    public void LoadData()
    {
        // A locked stage does nothing here, so the load manager keeps its previous values.
        if (!_IsOpen)
        {
            return;
        }
        
        _LoadInfoManager.StageNum = _StageNum;
        _LoadInfoManager.TypeNum = _TypeNum;
        _LoadInfoManager.TypeImageNum = _TypeImageNum;
        _LoadInfoManager.ClearReWardNum = _ClearReWardNum;
        _LoadInfoManager.FailReWardNum = _FailReWardNum;
        _LoadInfoManager.ClearScoreNum = _ClearScoreNum;
        _LoadInfoManager.LimitNum = _LimitNum;

        _LoadInfoManager.MinWindNum = _MinWindNum;
        _LoadInfoManager.MaxWindNum = _MaxWindNum;

        _LoadInfoManager.ChangeWind = _ChangeWind;
        _LoadInfoManager.TargetIndexNum = _TargetIndexNum;
        _LoadInfoManager.StepNum = _StepNum;
        _LoadInfoManager.BgNum = _BgNum;
        _LoadInfoManager.MissionInfoNum = _MissionInfoNum;
        _LoadInfoManager.MissionMaxScore = _MissionMaxScore;

        // With no saved STAGE, GetInt returns 0, so the row is still passed. The row used sits at
        // index _StageNum + 1; for example, stage 5 passes row 6.
        if (PlayerPrefs.GetInt("STAGE") < 100)
        {
            _TotalDataManager.NextInfoAdd(_TotalDataManager._StageData[_StageNum + 1]);
        }

        // CStageLoadInfoManager keeps these values across this load only if its Awake marked it
        // DontDestroyOnLoad.
        SceneManager.LoadScene("_FadeScene");
    }
}
