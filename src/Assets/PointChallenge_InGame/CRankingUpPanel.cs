using UnityEngine;
using UnityEngine.UI;

public class CRankingUpPanel : MonoBehaviour {

    public Text _OldRankText;
    public Text _NewRankText;

    //랭킹이 올랐을 때 이전 랭킹, 새 랭킹 보여주기
    public void ShowRankUpPanel(int OldRank, int NewRank)
    {
        gameObject.SetActive(true);
        _OldRankText.text = OldRank.ToString();
        _NewRankText.text = NewRank.ToString();
        // Stored before the end panel reads RANK, so it shows the new rank.
        PlayerPrefs.SetInt("RANK", NewRank);
        // Invoked by name after 1.5 s.
        Invoke("ShowRankEndPanel", 1.5f);
    }

    //랭킹업 판넬 닫고 챌린지 끝 판넬 온
    void ShowRankEndPanel()
    {
        gameObject.SetActive(false);
        GameObject.Find("ChallengeManager").GetComponent<CC_DataManager>().SHowRankEndPanel();
    }
}
