/*
 * Animation-event hooks that pause and resume time through Time.timeScale. MakePlayer resumes time
 * first, because the 0.5 s Invoke inside MakePlayerPrefabs runs on scaled time.
 */
using UnityEngine;

public class CC_WindAni : MonoBehaviour
{

    public CC_PlayManager _PlayManager;

    public void MakePlayer()
    {
        Time.timeScale = 1;
        _PlayManager.MakePlayerPrefabs();
    }

    public void StopTime()
    {
        Time.timeScale = 0f;
    }

    public void StartTime()
    {
        Time.timeScale = 1f;
    }
}
