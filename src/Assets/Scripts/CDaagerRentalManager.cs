/*
 * Drives the dagger rental purchase panel. UpdateDaggerRentalSystem puts the offered dagger's
 * sprite, use limit and price on the panel and caches them with its code, and the purchase methods
 * later act on that cached offer. Rental state lives in PlayerPrefs: RENTAL holds the rented
 * dagger code plus one, BUYTIME holds the purchase time in minutes since midnight, and LIMIT holds
 * the number of uses. A purchase first checks for an active rental, which opens the already-rented
 * panel, then checks GOLD, deducts the price and updates the matching CDaggerInfo entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class CDaagerRentalManager : MonoBehaviour
{
    public Image _DaggerRentalImage; //표창 이미지
    public Text _DaggerRentalLimitText; //표창  기회
    public Text _DaggerRentalPriceText;
    public CDaggerInfo[] _DaggerInfos; //현재 렌탈 중인 표창
    public GameObject _DaggerRentalCompleteobject;
    public GameObject _RentalInfoBtn;
    public Animator _DaggerRentalCompleteAni;
    private int _RentalLimit; //제한 횟수
    private int _RentalPrice; //가격
    private int _DaggerRentalCode; //표창 종류
    private Sprite _RentalSprite;

    public GameObject _AlreadyRentalPanel;

    public void UpdateDaggerRentalSystem(Sprite RentalSprite, int RentalLimit, int RentalPrice, int DaggerRentalCode) //표창 대여 시스템
    {
        _DaggerRentalImage.sprite = RentalSprite;
        _DaggerRentalLimitText.text = "x" + RentalLimit;
        _DaggerRentalPriceText.text = RentalPrice.ToString();
        _RentalLimit = RentalLimit;
        _RentalPrice = RentalPrice;
        _DaggerRentalCode = DaggerRentalCode;
        _RentalSprite = RentalSprite;
        // RENTAL is stored as the code plus one, so 0 (what GetInt returns for a missing key)
        // means no rental. For example, code 2 is stored as 3, and only that offer shows the info
        // button.
        if (PlayerPrefs.GetInt("RENTAL") >= 1)
        {
            if (PlayerPrefs.GetInt("RENTAL") == _DaggerRentalCode + 1)
            {
                _RentalInfoBtn.SetActive(true);
            }
        }
    }
    public void CheckDaggerRentalPurchaseBtnClick()
    {
        if(PlayerPrefs.GetInt("RENTAL") >= 1)
        {
            _AlreadyRentalPanel.SetActive(true);
            _AlreadyRentalPanel.GetComponent<Animator>().Play("Action");

        }
        else
        {
            DaggerRentalPurchaseBtnClick();
        }
    }

    public void DaggerRentalPurchaseBtnClick()
    {
        // Uses the price and code cached by the last UpdateDaggerRentalSystem call;
        // _DaggerRentalCode indexes _DaggerInfos directly, so it must lie within that array.
        if (PlayerPrefs.GetInt("GOLD") >= _RentalPrice)
        {
            GameObject.Find("GoogleAnal").GetComponent<GoogleAnal>()._GoogleAnaly.LogEvent("표창 렌탈", _DaggerRentalCode + 1 + "번 대여", _DaggerRentalCode + 1 + "번 대여", (long)(_DaggerRentalCode + 1));
            _DaggerInfos[_DaggerRentalCode]._IsPurchase = true;
            _DaggerInfos[_DaggerRentalCode]._RentalSystem.AnotherDaggerOff();
            _DaggerInfos[_DaggerRentalCode]._RenTalInfoBtn.SetActive(true);
            PlayerPrefs.SetInt("GOLD", PlayerPrefs.GetInt("GOLD") - _RentalPrice);
            _DaggerInfos[_DaggerRentalCode]._UserInfoManager.UpdateUserInfo();
            _DaggerInfos[_DaggerRentalCode]._LoadData.LimitNum = _RentalLimit;
            PlayerPrefs.SetInt("RENTAL", _DaggerRentalCode + 1);
            // Stored as minutes since midnight: a purchase at 14:35 gives 14 * 60 + 35 = 875.
            int currTime = System.DateTime.Now.Hour * 60 + System.DateTime.Now.Minute;
            PlayerPrefs.SetInt("BUYTIME", currTime);
            PlayerPrefs.SetInt("LIMIT", _RentalLimit);
            if (Application.systemLanguage.ToString() == "Korean")
            {
                _DaggerInfos[_DaggerRentalCode]._DaggerTimeText.text = "시간 <color=#00DC00FF>" + 60 + "</color>(m)";
            }
            else
            {
                _DaggerInfos[_DaggerRentalCode]._DaggerTimeText.text = "TIME <color=#00DC00FF>" + 60 + "</color>(m)";
            }
            this.gameObject.SetActive(false);
            _DaggerRentalCompleteobject.SetActive(true);
            _DaggerRentalCompleteAni.Play("Action");
        }
        else //골드가 부족할 때
        {
            this.gameObject.SetActive(false);
            _DaggerInfos[_DaggerRentalCode]._ChallengeRentalErrorPanel.SetActive(true);
            _DaggerInfos[_DaggerRentalCode]._ChallengeRentalErrorAni.Play("Action");
        }
    }
    public void DaggerRentalPurchasePanelOff()
    {
        _RentalInfoBtn.SetActive(false);
        this.gameObject.SetActive(false);
    }
}
