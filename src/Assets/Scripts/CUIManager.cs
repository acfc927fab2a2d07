/*
 * Fills the in-game mission panel from the stage data held on the StageLoadInfoManager object and
 * shows the failure reward panel with an analytics event. It also copies the next stage's values
 * into the current stage data and leaves for the fade or lobby scene. Start resolves the three
 * components on that object, and UpdateNextStageInfo needs them, so Start must run first. Both
 * scene loads reset Time.timeScale to 1 beforehand.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CUIManager : MonoBehaviour {

	public Sprite[] _Mission_Icons;
	public Sprite[] _Sprite_BgNums;
	public Sprite _BushSprite;
	public Sprite _Bush2Sprite;

	public SpriteRenderer _SpriteRender_Bg;
	public SpriteRenderer _BushRender;

	public Text _MissionTitleText;
	public Text _MissionClearScoreText;
	public Text _MissionClearGoldText;
	public Text _MissionFailGoldText;

	public Image _Mission_ICON_Image;
	public Image _ScoreImage;

	//스테이지정보 매니저
	CStageLoadInfoManager _StageInfoManager;
	CTotalDataManager _TotalDataManager;
	CNextStageLoadInfo _NextStageLoadInfo;

	public GameObject _MissionPanelInfo;
	public GameObject _MissionPanelReWardPanel;
	public Animator _MissionFailAni;

	// Use this for initialization
	void Start () 
	{



		//스테이지 정보 매니져 가져오기
		_StageInfoManager = GameObject.Find ("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
		_TotalDataManager = GameObject.Find ("StageLoadInfoManager").GetComponent<CTotalDataManager>();
		_NextStageLoadInfo = GameObject.Find ("StageLoadInfoManager").GetComponent<CNextStageLoadInfo>();


		CheckBgNum(_StageInfoManager.BgNum);

		//미션 아이콘 이미지 & 스테이지 관련 정보 업뎃
		_Mission_ICON_Image.sprite = _Mission_Icons [_StageInfoManager.TypeImageNum - 1];
		// TypeImageNum is 1-based, so a value of 1 selects _Mission_Icons[0] for both images.
		_ScoreImage.sprite = _Mission_Icons [_StageInfoManager.TypeImageNum- 1];

		// Only the Korean branch shows MissionInfoNum as the mission text; every other language
		// shows the clear score instead.
		if (Application.systemLanguage.ToString() == "Korean")
		{
			_MissionTitleText.text = "레벨 " + _StageInfoManager.StageNum;
			_MissionClearScoreText.text = _StageInfoManager.MissionInfoNum;
		}
		else
		{
			_MissionTitleText.text = "LEVEL " + _StageInfoManager.StageNum;


			_MissionClearScoreText.text = "SCORE " + _StageInfoManager.ClearScoreNum;
		}

		_MissionClearGoldText.text = "+" + _StageInfoManager.ClearReWardNum.ToString();

		_MissionFailGoldText.text = "+" + _StageInfoManager.FailReWardNum.ToString();
	}

	/// <summary>
	/// Maps background number to sprite: 2 uses _Sprite_BgNums[0], 4 and 5 also set the first bush
	/// sprite, and 6 sets the second. Any other number leaves both renderers as the scene set them.
	/// </summary>
	void CheckBgNum(int index)
	{
		switch (index) 
		{
		case 2:
			_SpriteRender_Bg.sprite = _Sprite_BgNums [0];
			break;
		case 4:
			_SpriteRender_Bg.sprite = _Sprite_BgNums [1];
			_BushRender.sprite = _BushSprite;
			break;
		case 5:
			_BushRender.sprite = _BushSprite;
			_SpriteRender_Bg.sprite = _Sprite_BgNums [2];
			break;
		case 6:
			_BushRender.sprite = _Bush2Sprite;
			_SpriteRender_Bg.sprite = _Sprite_BgNums [3];
			break;
		}
	}

	//실패시 리워드 판넬 터치시 미션 실패란넬 띄우기
	public void MissionFailReWardPanelOn()
	{
		
		int stageNum = GameObject.Find ("StageLoadInfoManager").GetComponent<CStageLoadInfoManager> ().StageNum;

		// The stage number is zero-padded for the event label: stage 7 gives 007 and stage 42
		// gives 042, while stage 100 gives 0100.
		if (stageNum >= 10){
			GameObject.Find ("GoogleAnal").GetComponent<GoogleAnal> ()._GoogleAnaly.LogEvent ("레벨 실패", "0" + stageNum + "_레벨 실패", "0" + stageNum + "_레벨 실패", stageNum);
		}
		else{
			GameObject.Find ("GoogleAnal").GetComponent<GoogleAnal> ()._GoogleAnaly.LogEvent ("레벨 실패", "00" + stageNum + "_레벨 실패", "00" + stageNum + "_레벨 실패", stageNum);
		}


		Camera.main.GetComponent<CBgmController> ().BtnClickSound ();
		_MissionFailAni.Play ("MissionFailAni");
		GameObject.Find ("InGameSoundManager").GetComponent<CInGameSoundManager> ().SoundEffect5 ();
		MissionFaillReWard ();
	}

	//실패 판넬 처리
	private void MissionFaillReWard()
	{
		_MissionPanelReWardPanel.SetActive (true);
	}

	//넥스트 스테이지 정보 미리 업데이트
	public void UpdateNextStageInfo()
	{
		// The current stage number is saved before it is overwritten because it picks which
		// _StageData entry is queued next.
		int currentStageNum = _StageInfoManager.StageNum;
		_StageInfoManager.StageNum = _NextStageLoadInfo.StageNum;
		_StageInfoManager.TypeNum = _NextStageLoadInfo.TypeNum;
		_StageInfoManager.TypeImageNum = _NextStageLoadInfo.TypeImageNum;
		_StageInfoManager.ClearReWardNum = _NextStageLoadInfo.ClearReWardNum;
		_StageInfoManager.FailReWardNum = _NextStageLoadInfo.FailReWardNum;
		_StageInfoManager.ClearScoreNum = _NextStageLoadInfo.ClearScoreNum;
		_StageInfoManager.LimitNum = _NextStageLoadInfo.LimitNum;
		_StageInfoManager.MinWindNum = _NextStageLoadInfo.MinWindNum;
		_StageInfoManager.MaxWindNum = _NextStageLoadInfo.MaxWindNum;
		_StageInfoManager.ChangeWind = _NextStageLoadInfo.ChangeWind;
		_StageInfoManager.TargetIndexNum = _NextStageLoadInfo.TargetIndexNum;
		_StageInfoManager.StepNum = _NextStageLoadInfo.StepNum;
		_StageInfoManager.BgNum = _NextStageLoadInfo.BgNum;
		_StageInfoManager.MissionInfoNum = _NextStageLoadInfo.MissionInfoNum;
		_StageInfoManager.MissionMaxScore = _NextStageLoadInfo.MissionMaxScore;

		// The entry at currentStageNum + 2 goes to NextInfoAdd, so current stage 5 queues
		// _StageData[7]. The currentStageNum < 99 test keeps that index at 100 or below.
		if (PlayerPrefs.GetInt ("STAGE") <= 99 && currentStageNum < 99) {
			_TotalDataManager.NextInfoAdd (_TotalDataManager._StageData [currentStageNum + 2]);
		}

	}
	public void LoadFadeScene()
	{

		// Ads are considered only once the saved STAGE reaches 5. Calls raise AdsClearCount from 0
		// through 3, the fourth call shows an interstitial and resets the count, so an ad appears
		// every fourth call.
		if (PlayerPrefs.GetInt ("STAGE") >= 5) {
			if (CAdmobCountCheck.AdsClearCount >= 3) {
				CAdmobCountCheck.ShowInterestialAds ();
				CAdmobCountCheck.AdsClearCount = 0;
			} else {
				CAdmobCountCheck.AdsClearCount += 1;
			}

		} 
		Camera.main.GetComponent<CBgmController> ().BtnClickSound ();

		// The current music position is saved under BGM before the scene changes.
		PlayerPrefs.SetFloat ("BGM", Camera.main.GetComponent<AudioSource> ().time);

		// Time scale is set back to 1 because other code, such as CWindAni.StopTime, can leave it
		// at 0.
		Time.timeScale = 1;

		SceneManager.LoadScene ("_FadeScene");
	}

	public void LoadMainScene()
	{
		//챌린지에서 들어왓을 때!
		if (PlayerPrefs.GetString ("ID") != string.Empty && PlayerPrefs.GetString ("ID") != null) {
			CCheckList._IsChallenge = true;
		}else {
			//스토리에서 들어왓을 때!
			CCheckList._IsChallenge = false;
			CCheckList._IsList = true;
			CCheckList._IsEnd = true;
		}

		Camera.main.GetComponent<CBgmController> ().BtnClickSound ();
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("STAGE", 101);
		SceneManager.LoadScene ("_loby");
	}
}
