/*
 * Checks that the server can be reached before a network feature runs, by posting a fixed ID field
 * to a server test script. Each public method starts a coroutine that waits for the request and
 * pauses. It then calls the fail or success method of the manager that owns the feature: ranking,
 * achievement or leaderboard login, nickname panel, challenge play, or challenge reward. Only
 * request.error decides the outcome, and the response text is never read. Most checks pause for 1
 * second, challenge play for 0.3 seconds, and the rank check uses fixed delays of its own.
 */
using UnityEngine;
using System.Collections;
using GameData;

public class CNetWorkManager : MonoBehaviour
{
    public CRankManager _Rankmanager;
    public CLobyManager _LobyManager;
    public CNickNamePanel _NickNamePanel;
    public CChallengeManager _ChallengeManager;
    public CChallenge_ReWardManager _ReWardGoldManager;
    /// <summary>
    /// This static flag is shared by all instances; nothing in this class reads or writes it.
    /// </summary>
    public static bool _IsGoogleLogin;

    /// <summary>
    /// The rank coroutine receives watingtime but waits its own fixed delays instead: 2 seconds
    /// after an error and 0.5 seconds after success.
    /// </summary>
    public void RankBtnNetWorkConnectCheck()
    {
        float watingtime = 1.0f;
        StartCoroutine(RankBtnNetWorkConnectCheckCoroutine(watingtime));
    }
    public void GoogleLogin_AcievementConnectCheck()
    {
        float watingtime = 1.0f;
        StartCoroutine(GoogleLogin_AcievementConnectCheckCoroutine(watingtime));
    }
    public void GoogleLogin_LeaderBoardConnectCheck()
    {
        float watingtime = 1.0f;
        StartCoroutine(GoogleLogin_LeaderBoardConnectCheckCoroutine(watingtime));
    }

    public void Challenge_NickNamePanelConnectCheck()
    {
        float watingtime = 1.0f;
        StartCoroutine(Challenge_NickNamePanelConnectCheckCoroutine(watingtime));
    }
    public void Challenge_ReWardGoldBtnConnectCheck()
    {
        float watingtime = 1.0f;
        StartCoroutine(RewardGoldBtnNetWorkConnectCheckCoroutine(watingtime));
    }

    /// <summary>
    /// Uses a shorter 0.3-second pause than the other checks.
    /// </summary>
    public void Challenge_PlayBtnConnectCheck()
    {
        float watingtime = 0.3f;
        StartCoroutine(Challenge_PlayBtnConnectCheckCoroutine(watingtime));
    }
    IEnumerator RewardGoldBtnNetWorkConnectCheckCoroutine(float watingtime)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", "NetWorkCheck");
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_servertest.php", form);
        // Yielding the WWW suspends the coroutine until the request completes or fails.
        yield return request;
        // The wait comes after the response, so the callback arrives at least watingtime seconds
        // after the request ends.
        yield return new WaitForSeconds(watingtime);

        // A non-null error means the request failed. Any reply without an error counts as
        // connected, whatever its text.
        if (request.error != null)
        {
            _ReWardGoldManager.NetWorkConnectFail();
        }
        else
        {
            _ReWardGoldManager.NetWorkConnectSuccess();
        }
    }

    IEnumerator RankBtnNetWorkConnectCheckCoroutine(float watingtime)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", "NetWorkCheck");
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_servertest.php", form);
        yield return request;


        if (request.error != null)
        {
            yield return new WaitForSeconds(2);
            _Rankmanager.NetWorkConnectFail();
        }
        else
        {
            yield return new WaitForSeconds(0.5f);
            _Rankmanager.NetWorkConnectSuccess();
        }
    }

    /// <summary>
    /// On success this calls the lobby manager's Google achievement login instead of a generic
    /// success callback. Both Google checks share NetWorkConnectFail.
    /// </summary>
    IEnumerator GoogleLogin_AcievementConnectCheckCoroutine(float watingtime)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", "NetWorkCheck");
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_servertest.php", form);
        yield return request;
        yield return new WaitForSeconds(watingtime);

        if (request.error != null)
        {
            _LobyManager.NetWorkConnectFail();
        }
        else
        {
            _LobyManager.GoogleAchievementLogin();
        }
    }

    /// <summary>
    /// The same check as the achievement one, but success opens the Google leaderboard login.
    /// </summary>
    IEnumerator GoogleLogin_LeaderBoardConnectCheckCoroutine(float watingtime)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", "NetWorkCheck");
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_servertest.php", form);
        yield return request;
        yield return new WaitForSeconds(watingtime);

        if (request.error != null)
        {
            _LobyManager.NetWorkConnectFail();
        }
        else
        {
            _LobyManager.GoogleLeaderBoardLogin();
        }
    }

    /// <summary>
    /// The result goes to the nickname panel's own fail and success handlers.
    /// </summary>
    IEnumerator Challenge_NickNamePanelConnectCheckCoroutine(float watingtime)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", "NetWorkCheck");
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_servertest.php", form);
        yield return request;
        yield return new WaitForSeconds(watingtime);

        if (request.error != null)
        {
            _NickNamePanel.NetWorkConnectFail();
        }
        else
        {
            _NickNamePanel.NetWorkConnectSuccess();
        }
    }

    IEnumerator Challenge_PlayBtnConnectCheckCoroutine(float watingtime)
    {
        WWWForm form = new WWWForm();
        form.AddField("ID", "NetWorkCheck");
        WWW request = new WWW("http://203.0.113.10/NINJATRANING/_servertest.php", form);
        yield return request;
        yield return new WaitForSeconds(watingtime);

        if (request.error != null)
        {
            _ChallengeManager.NetWorkConnectFail();
            // This is the only check that logs the error text.
            Debug.Log( request.error);
        }
        else
        {
            _ChallengeManager.NetWorkConnectSuccess();
        }
    }
}
