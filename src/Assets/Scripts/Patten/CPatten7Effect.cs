/*
 * After a hit, waits 0.5 s, hides the pattern object and destroys the player, then picks a new
 * entry only while the current score is below the clear score.
 */
using UnityEngine;
using System.Collections;

public class CPatten7Effect : MonoBehaviour
{

    public CPatten7 _Patten7;
    public GameObject _Patten;
    public CScoreController _ScoreController;

    public void PattenEffect(GameObject Player)
    {
        StartCoroutine(Patten5SizeDownEffect(Player));
    }

    IEnumerator Patten5SizeDownEffect(GameObject Player)
    {
        yield return new WaitForSeconds(0.5f);
        _Patten.SetActive(false);
        Destroy(Player);
        
        if(_ScoreController.CurrentScore < _ScoreController.ClearScore)
            _Patten7.UpdatePatten7Prefab();

    }
}
