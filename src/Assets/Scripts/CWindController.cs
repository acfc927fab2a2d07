/*
 * Rolls a random wind strength and direction from the stage's MinWindNum and MaxWindNum, then
 * shows it on the wind text, the arrow images and a matching set of copy images. Start resolves
 * the stage data and rolls once with no effects. UpdateWindInfo repeats the roll and, when the
 * wind is nonzero, plays a sound and the WindAni2 animation. Negative levels mean left and
 * positive right, while zero hides the arrows and fades the copies. Count is never changed in this
 * class.
 */
using UnityEngine;
using UnityEngine.UI;

public class CWindController : MonoBehaviour {

	/// <summary>
	/// Cached in Start. UpdateWindInfo reads it, so Start must have run first.
	/// </summary>
	private CStageLoadInfoManager _StageLoadInfo;

	//바람 value
	public int WindLevel;
	public Text _WindText;
    public Image _LeftWindImage;
    public Image _RightWindImage;

	//카피용 텍스트 및 이미지
	public Text _CopyText;
	public Image _CopyLeftWindImage;
	public Image _CopyRightWindImage;
	public Image _CopyMainWindImage;
	public Image _CopyBackImage;

	//ani
	public Animator _WindAni;

	public Image _WindInfoImage;
	public int Count;
    void Start ()
    {
		_StageLoadInfo = GameObject.Find ("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>();
		_WindText.text = WindLevel.ToString ();
		_CopyText.text = WindLevel.ToString ();
		StartWindInfo ();
    }

    void StartWindInfo()
    {
		Debug.Log ("바람변경 시작!");
		// Integer Random.Range excludes the max, so MinWindNum 1 and MaxWindNum 4 give a magnitude
		// of 1, 2 or 3, and the coin flip below may make it negative. Equal bounds return
		// MinWindNum.
		int ChangeWindNum = Random.Range (_StageLoadInfo.MinWindNum, _StageLoadInfo.MaxWindNum);
		int LeftOrRight = Random.Range (0, 2);

		if (LeftOrRight == 1) {
			ChangeWindNum *= -1;
		}
		WindLevel = ChangeWindNum;
		// On stage 2 the random roll is replaced by a fixed leftward sequence of -1 to -4 for
		// Count 0 to 3. Any other Count keeps the random value.
		if (GameObject.Find ("StageLoadInfoManager").GetComponent<CStageLoadInfoManager> ().StageNum == 2) {
			if (Count == 0) {
				WindLevel = -1;
			} else if (Count == 1) {
				WindLevel = -2;
			} else if (Count == 2) {
				WindLevel = -3;
			} else if (Count == 3) {
				WindLevel = -4;
			}
			
		}


		// Alpha is reset to 1 because the zero branch below sets it to 0; without this, a later
		// nonzero roll would stay invisible.
		_WindInfoImage.color = new Vector4 (1, 1, 1, 1);
		_WindText.text = Mathf.Abs (WindLevel).ToString ();

		//카피에도 같이 넣어주기
		_CopyText.text = Mathf.Abs (WindLevel).ToString ();


        //고유 이미지 &칼라값
        _CopyText.color = Vector4.one;
        _CopyLeftWindImage.color = Vector4.one;
        _CopyRightWindImage.color = Vector4.one;
        _CopyMainWindImage.color = Vector4.one;
		_CopyBackImage.color = new Vector4(0,0,0,0.3f);


		// Negative wind shows the left arrows and unflips the info image. Positive wind shows the
		// right arrows and mirrors the image with an x scale of -1.
		if (WindLevel < 0) {
			_LeftWindImage.gameObject.SetActive (true);
			_CopyLeftWindImage.gameObject.SetActive (true);
			_RightWindImage.gameObject.SetActive (false);
			_CopyRightWindImage.gameObject.SetActive (false);
			_WindInfoImage.transform.localScale = new Vector3(1,1,1); //플립 돌려주기
		}else if (WindLevel > 0) {
			_WindInfoImage.rectTransform.localScale = new Vector3(-1,1,1); //플립 돌리기!
			_CopyLeftWindImage.gameObject.SetActive (false);
			_LeftWindImage.gameObject.SetActive(false);
			_RightWindImage.gameObject.SetActive(true);
			_CopyRightWindImage.gameObject.SetActive(true);
		}else {
			// For zero wind, both arrows are hidden and the copies, the copy background and the
			// info image become fully transparent.
			_CopyText.color = new Vector4(1,1,1,0);
			_CopyLeftWindImage.color = new Vector4(1, 1, 1, 0);
			_CopyRightWindImage.color = new Vector4(1, 1, 1, 0);
			_CopyMainWindImage.color = new Vector4(1, 1, 1, 0);
			_WindInfoImage.color = new Vector4(1, 1, 1, 0);
			_CopyBackImage.color = new Vector4(1,1,1,0);

			_LeftWindImage.gameObject.SetActive (false);
			_CopyLeftWindImage.gameObject.SetActive (false);
			_RightWindImage.gameObject.SetActive (false);
			_CopyRightWindImage.gameObject.SetActive (false);

		}
    }

    //바람 세기 정보 업데이트 시켜 주는 것
	public void UpdateWindInfo()
	{
		Debug.Log ("바람변경 시작!");
		// This repeats the roll and the stage 2 override from StartWindInfo; the only addition is
		// the sound and animation at the end.
		int ChangeWindNum = Random.Range (_StageLoadInfo.MinWindNum, _StageLoadInfo.MaxWindNum);
		int LeftOrRight = Random.Range (0, 2);

		if (LeftOrRight == 1) {
			ChangeWindNum *= -1;
		}
		WindLevel = ChangeWindNum;
		Debug.Log ("Count : " + Count);
		if (GameObject.Find ("StageLoadInfoManager").GetComponent<CStageLoadInfoManager> ().StageNum == 2) {
			if (Count == 0) {
				WindLevel = -1;
			} else if (Count == 1) {
				WindLevel = -2;
			} else if (Count == 2) {
				WindLevel = -3;
			} else if (Count == 3) {
				WindLevel = -4;
			}
			
		}


		_WindInfoImage.color = new Vector4 (1, 1, 1, 1);
		_WindText.text = Mathf.Abs (WindLevel).ToString ();

		//카피에도 같이 넣어주기
		_CopyText.text = Mathf.Abs (WindLevel).ToString ();


		//고유 이미지 &칼라값
		_CopyText.color = Vector4.one;
		_CopyLeftWindImage.color = Vector4.one;
		_CopyRightWindImage.color = Vector4.one;
		_CopyMainWindImage.color = Vector4.one;
		_CopyBackImage.color = new Vector4(0,0,0,0.3f);


		if (WindLevel < 0) {
			_LeftWindImage.gameObject.SetActive (true);
			_CopyLeftWindImage.gameObject.SetActive (true);
			_RightWindImage.gameObject.SetActive (false);
			_CopyRightWindImage.gameObject.SetActive (false);
			_WindInfoImage.transform.localScale = new Vector3(1,1,1); //플립 돌려주기
		}else if (WindLevel > 0) {
			_WindInfoImage.rectTransform.localScale = new Vector3(-1,1,1); //플립 돌리기!
			_CopyLeftWindImage.gameObject.SetActive (false);
			_LeftWindImage.gameObject.SetActive(false);
			_RightWindImage.gameObject.SetActive(true);
			_CopyRightWindImage.gameObject.SetActive(true);
		}else {
			_WindInfoImage.color = new Vector4(1, 1, 1, 0);

			_CopyLeftWindImage.gameObject.SetActive (false);
			_LeftWindImage.gameObject.SetActive (false);
			_RightWindImage.gameObject.SetActive (false);
			_CopyRightWindImage.gameObject.SetActive (false);

			_CopyText.color = new Vector4(1,1,1,0);
			_CopyLeftWindImage.color = new Vector4(1, 1, 1, 0);
			_CopyRightWindImage.color = new Vector4(1, 1, 1, 0);
			_CopyMainWindImage.color = new Vector4(1, 1, 1, 0);
			_WindInfoImage.color = new Vector4(1, 1, 1, 0);
			_CopyBackImage.color = new Vector4(1,1,1,0);

		}
		// Calm wind plays nothing, so a roll of 0 changes the display silently.
		if (WindLevel != 0)
		{

			GameObject.Find ("InGameSoundManager").GetComponent<CInGameSoundManager> ().SoundEffect8 ();
			_WindAni.Play ("WindAni2");
		} else {
			return;
		}
	}
}
