using UnityEngine;
using UnityEngine.UI;

public class CRankManager : MonoBehaviour
{
    public GameObject _RankPanel;
    public Text _MedalText;
    public Text _RankText;
    public GameObject _NetWorkErrorPanel;

    //서버 연결 성공 : 랭킹 판넬에 메달, 랭킹 보여주기
    public void NetWorkConnectSuccess()
    {
        // GetInt returns 0 for a missing key, so both texts show 0 until MEDAL and RANK have been
        // saved.
        _MedalText.text = PlayerPrefs.GetInt("MEDAL").ToString();
        _RankText.text = PlayerPrefs.GetInt("RANK").ToString();
        _RankPanel.SetActive(true);
    }

    //서버 연결 실패
    public void NetWorkConnectFail()
    {
        _NetWorkErrorPanel.SetActive(true);
    }
}
