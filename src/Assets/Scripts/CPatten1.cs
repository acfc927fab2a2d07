/*
 * About 1.5 seconds after a hit, and only while the clear score is not yet reached, increments the
 * wind controller's Count and has it update. The hit object is not used.
 */
using UnityEngine;

public class CPatten1 : MonoBehaviour
{
    public CWindController _WindController;
    public CScoreController _ScoreController;
    public void PattenEffect(GameObject col)
    {

        // Invoke looks the method up by name, so the string must match Saa.
        Invoke("Saa", 1.5f);
    }
    void Saa()
    {
        if (_ScoreController.CurrentScore < _ScoreController.ClearScore)
        {
            _WindController.Count++;
            _WindController.UpdateWindInfo();
        }
    }

}
