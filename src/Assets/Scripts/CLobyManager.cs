/*
 * Both buttons sign in through Unity's Social API, record the outcome in
 * CNetWorkManager._IsGoogleLogin and open achievements or the leaderboard only on success.
 */
using UnityEngine;

public class CLobyManager : MonoBehaviour
{
    public GameObject _NetWorkErrorPanel;

    //구글 로그인 후 업적 보기
    public void GoogleAchievementLogin()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            // Every attempt overwrites the flag, so a failed retry clears an earlier success.
            CNetWorkManager._IsGoogleLogin = success;
            if (success)
            {
                Social.ShowAchievementsUI();
            }
        });
    }

    //구글 로그인 후 리더보드 보기
    public void GoogleLeaderBoardLogin()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            CNetWorkManager._IsGoogleLogin = success;
            if (success)
            {
                Social.ShowLeaderboardUI();
            }
        });
    }

    //서버 연결 실패
    public void NetWorkConnectFail()
    {
        _NetWorkErrorPanel.SetActive(true);
    }
}
