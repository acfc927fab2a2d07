/*
 * After a hit, unless the clear score is already reached, waits 0.8 s, hides the pattern object,
 * destroys the player and asks CPatten3 to pick a new target.
 */
using UnityEngine;
using System.Collections;

public class CPatten3Effect : MonoBehaviour
{

    public CPatten3 _Patten3;
    public GameObject _Patten;
    public CScoreController _ScoreController;
    
    public void PattenEffect(GameObject Player)
    {
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
            return;
        StartCoroutine(Patten3SizeDownEffect(Player));

    }

    IEnumerator Patten3SizeDownEffect(GameObject Player)
    {
        yield return new WaitForSeconds(0.8f);
        _Patten.SetActive(false);
        Destroy(Player);

        _Patten3.UpdatePatten3Target();
        
    }

    

   

}
