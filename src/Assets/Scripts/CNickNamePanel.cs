/*
 * Saves a non-blank nickname as the ID pref and opens the challenge shop with a fade, or shows an
 * error panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CNickNamePanel : MonoBehaviour
{
    public InputField _NameInputFiled;
    public GameObject _NickNameErrorPanel; //이름이 비었을 때 (CChallengeErrorinfo)
    public GameObject _NetWorkErrorPanel;

    //서버 연결 성공 : 닉네임 저장 후 챌린지 상점으로
    public void NetWorkConnectSuccess()
    {
        // Only an empty name or a single space is rejected; two spaces or a padded name pass.
        if (_NameInputFiled.text == string.Empty || _NameInputFiled.text == " ")
        {
            _NickNameErrorPanel.SetActive(true);
            return;
        }

        PlayerPrefs.SetString("ID", _NameInputFiled.text);
        gameObject.SetActive(false);

        CChallengeLoadData _LoadData = GameObject.Find("StageLoadInfoManager").GetComponent<CChallengeLoadData>();
        _LoadData._ChallengeShopPanel.SetActive(true);
        _LoadData._LevelSelectPanel.SetActive(false);
        _LoadData._lobyPanel.SetActive(false);
        // The fade object is switched on before FadeOut because a coroutine can't start on an
        // inactive object.
        _LoadData._FadeOut.SetActive(true);
        _LoadData._FadeOut.GetComponent<CFadeOut>().FadeOut();
    }

    //서버 연결 실패
    public void NetWorkConnectFail()
    {
        _NetWorkErrorPanel.SetActive(true);
    }
}
