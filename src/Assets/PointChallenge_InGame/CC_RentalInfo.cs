/*
 * Shows a confirm panel for one rental dagger. Start caches CChallengeLoadData from the
 * StageLoadInfoManager object. ClickToRenTalIcon opens the panel, plays its animation, and copies
 * this icon's sprite into it along with "X" plus RentalLimit (a limit of 3 shows "X3").
 */
using UnityEngine;
using UnityEngine.UI;

public class CC_RentalInfo : MonoBehaviour {

    public int RentalPrice;
    public int RentalLimit;
    public Image _RentalImage;


    public GameObject ConfirmPanel; //렌탈 단검에 대한 정보를 보여줄 창
    public Image ConfirmImage;
    public Text _ConfirmText;

    CChallengeLoadData _ChallengeLoadData;

    public Animator _DaggerInfoAni;

	// Use this for initialization
	void Start () {
        _ChallengeLoadData = GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>();
	}
	
    public void ClickToRenTalIcon()
    {
        ConfirmPanel.SetActive(true);
        _DaggerInfoAni.Play("Action");
        ConfirmImage.sprite = _RentalImage.sprite;
        _ConfirmText.text = "X" + RentalLimit;
    }

}
