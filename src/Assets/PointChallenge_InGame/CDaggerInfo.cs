/*
 * One dagger entry in the challenge shop. Start shows the price and finds the rental system, user
 * info and load-data objects by name. PurchaseDagger opens the rental manager panel, plays its
 * animation, and passes it this dagger's sprite, limit, price and image code.
 */
using UnityEngine;
using UnityEngine.UI;
public class CDaggerInfo : MonoBehaviour
{

    public int DaggerLimit;
    public int DaggerPrice;
    public int DaggerImageCode; //db에서 불러온 코드 -> 렌탈 시스템 창에서 이것을 인식하여 이미지 표시
    public bool _IsPurchase;
    public GameObject _RenTalInfoBtn;
    public Text _DaggerGoldText;
    public CUserInfoManager _UserInfoManager;
    public CChallengeLoadData _LoadData;
    public Image _DaggerRentalImage;
    public Image _DaggerOriginImage;
    public Text _DaggerTimeText;
    public CRenTalSystem _RentalSystem;
    public GameObject _ChallengeRentalErrorPanel;
    public Animator _ChallengeRentalErrorAni;
    public Animator _DaggerPurchaseAni;

    public CDaagerRentalManager _DaggerRentalManager;
    public Animator _DaggerRentalMangerAni;

    void Start()
    {
        _RentalSystem = GameObject.Find("ChallengeShopPanel").GetComponent<CRenTalSystem>();
        _DaggerGoldText.text = DaggerPrice.ToString();
        _UserInfoManager = GameObject.Find("DataManager").GetComponent<CUserInfoManager>();
        _LoadData = GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>();
    }
    public void PurchaseDagger()
    {
        _DaggerRentalManager.gameObject.SetActive(true);
        _DaggerRentalMangerAni.Play("Action");
        // The image code is passed one lower, so a DaggerImageCode of 3 reaches the rental manager
        // as 2.
        _DaggerRentalManager.UpdateDaggerRentalSystem(_DaggerOriginImage.sprite, DaggerLimit, DaggerPrice,DaggerImageCode-1);
    }
}
