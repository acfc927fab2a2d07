/*
 * Counts the shots left and decides what follows each landed shot. At zero the clear panel opens;
 * every CurrentWindChangeIndex shots the wind changes; otherwise the next player spawns. The count
 * lives on the load-data object found by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class CC_LimitController : MonoBehaviour {

    public int LimitNum;
    public int ChangeWind;
    public int WindCount;
    public Text _LimitText;
    public CC_DataManager _DataMAnager;
    private CChallengeLoadData _LoadData;
    public CC_PlayManager _PlayManager;
    public CC_WindController _WindController;
    public CC_ScoreController _ScoreController;
    public CC_ClearReWard _ClearPanel;




    void Start () {
        _LoadData = GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>();
        LimitNum = _LoadData.LimitNum;
        _LimitText.text = "X" + LimitNum.ToString();
    }
	
	public void UpdateLImitNum()
    {
        ChangeWind = _DataMAnager.CurrentWindChangeIndex;
        LimitNum = _LoadData.LimitNum;
        Debug.Log("리미트 : "+ LimitNum);
        _LimitText.text = "X" + LimitNum.ToString();
        _PlayManager._IsPlay = false;
        // The pre-decrement writes the new count back to the load-data object. With 1 shot left it
        // becomes 0 and the clear panel opens.
        LimitNum = --_LoadData.LimitNum;

        _LimitText.text = "X" + LimitNum.ToString();

        if (LimitNum <= 0)
        {
            _ClearPanel.gameObject.SetActive(true);
        }
        else
        {
            WindCount++;
            // If ChangeWind is 0 or less, every shot takes the wind branch.
            if (WindCount >= ChangeWind)
            {
                WindCount = 0;
                Invoke("UpdateInfoAni", 0.5f); //바람부는거로 바꾸꼬.
            }
            else {
                _PlayManager.MakePlayerPrefabs();
            }
        }
    }


    void UpdateInfoAni()
    {
        _WindController.UpdateWind();
    }
}
