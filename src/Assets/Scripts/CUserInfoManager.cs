using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Challenge 기본정보, UserInfo 초기 정보설정
/// </summary>
public class CUserInfoManager : MonoBehaviour {

	//유저 정보
	public int _UserGold; //골드
	public int _UserBestStage;

	public Text _GoldText;
	public Text _ChallengeGoldText;

	public Text _BestScoreText;

	//인 게임 시 데이터 매니저
	public CTotalDataManager _TotalDataManager;

	public Sprite[] _MedalSprites;

	//btn 효과음
	public AudioClip _BtnClickSound;

	//패널들
	public GameObject _QuitPanel;
	public GameObject _LobyPanel;
	public GameObject _LevelSelectPanel;
	public GameObject _ChallengePanel;

	// Use this for initialization
	void Start () {

		//유저 정보 업데이트
		UpdateUserInfo ();
		// Clears the music position that CUIManager.LoadFadeScene saves.
		PlayerPrefs.SetFloat ("BGM", 0);
		if (CCheckList._IsSoundoff) {
			Camera.main.GetComponent<AudioSource> ().volume = 0;
		}
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{

			// FindGameObjectsWithTag returns only active objects, so the first three branches
			// apply only when no tagged panel is open.
			GameObject[] panelObj = GameObject.FindGameObjectsWithTag ("Panel");
			// Escape steps back one level: lobby opens quit, nothing open shows the lobby, and
			// challenge returns to level select. Otherwise quit or tagged panels are closed.
			if (panelObj.Length == 0 && !_QuitPanel.activeSelf && _LobyPanel.activeSelf && !_ChallengePanel.activeSelf) {
				_QuitPanel.SetActive (true);
			} else if (panelObj.Length == 0 && !_QuitPanel.activeSelf && !_LobyPanel.activeSelf && !_ChallengePanel.activeSelf) {
				_LobyPanel.SetActive (true);
			} else if (panelObj.Length == 0 && !_QuitPanel.activeSelf && !_LobyPanel.activeSelf && _ChallengePanel.activeSelf) {
				_LevelSelectPanel.SetActive (true);
				_LobyPanel.SetActive (true);
				_ChallengePanel.SetActive (false);
			}else if (_QuitPanel.activeSelf) {
				_QuitPanel.SetActive (false);
			} else {
				foreach (GameObject panel in panelObj) {
					panel.SetActive (false);
				}
			}

		} 
	}

	//테스트용 데이터 초기화 법
	private void TestResetAllDATA()
	{
		PlayerPrefs.SetInt("STAGE", 90);
		PlayerPrefs.SetString("ID", string.Empty);
		PlayerPrefs.SetInt("MEDAL", 0);
		PlayerPrefs.SetInt("RANK", 0);
		PlayerPrefs.SetInt("GOLD", 15000);
		PlayerPrefs.SetInt("LIMIT", 14);
		PlayerPrefs.SetInt("RENTAL", 0);
		PlayerPrefs.SetInt("BUYTIME", 60);
	}

	//유저 정보 업데이트
	public void UpdateUserInfo()
	{
		//게임 시작시 플레이어 정보 획득
		_UserBestStage = PlayerPrefs.GetInt ("STAGE", 1);
		_TotalDataManager.SortData (); //데이터 소트후 배열에 맞게 Max값 줄 처리
		// Shown out of a fixed 100. An unset STAGE reads as 1 and an unset GOLD as 0.
		_BestScoreText.text = _UserBestStage +"/" + 100;
		_UserGold = PlayerPrefs.GetInt("GOLD",0);
		_GoldText.text = _UserGold.ToString ();
		_ChallengeGoldText.text = _UserGold.ToString ();
	}

	//골드만 업데이트 시켜줄 때 쓰는 기능(메모리 먹지 말라고 따로~)
	public void UpdateUserGold()
	{
		// Refreshes only the challenge gold label, not _GoldText.
		_UserGold = PlayerPrefs.GetInt("GOLD",0);
		_ChallengeGoldText.text = _UserGold.ToString ();
	}
}
