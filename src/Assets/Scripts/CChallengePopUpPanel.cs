using UnityEngine;
using UnityEngine.SceneManagement;

public class CChallengePopUpPanel : MonoBehaviour
{
    public void ChallengePopUpPanelClose() //챌린지 팝업 창 종료
    {
        this.gameObject.SetActive(false);
    }

    public void ChallengePopUp() //팝업 창 메뉴 바로 가기
    {
        CCheckList._IsChallengePopUp = true;
        // Time.timeScale carries over between scenes, so it is reset to normal speed before the
        // lobby loads.
        Time.timeScale = 1f;
        SceneManager.LoadScene("_loby");
        // The flag is set both before and after LoadScene.
        CCheckList._IsChallengePopUp = true;
        CCheckList._IsList = false;
    }

}
