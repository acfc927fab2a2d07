/*
 * Responds to a hit by playing a left or right impact animation that follows the wind direction.
 * After 1 s it restores the target sprite's colour, position and scale, hides the pattern and
 * destroys the player. While the clear score is not yet reached, it then has CPatten5 pick a new
 * entry.
 */
using UnityEngine;
using System.Collections;

public class CPatten5Effect : MonoBehaviour
{

    public CPatten5 _Patten5;
    public GameObject _Patten;
    public CWindController _WindCOntroller;
    public SpriteRenderer _Patten5SpriteRender;
    public Animator _TargetAni;
    public CScoreController _ScoreController;
    public void PattenEffect(GameObject Player)
    {
        // Without a wind controller no impact animation plays, but the reset coroutine still runs.
        if (_WindCOntroller != null)
        {
            Debug.Log("WindLEVEL : " + _WindCOntroller.WindLevel);
            // A positive wind level plays rightimpact and a negative one leftimpact; zero picks
            // either with equal odds, since Range(0, 2) returns 0 or 1.
            if (_WindCOntroller.WindLevel > 0)
            {
                _TargetAni.Play("rightimpact");
            }
            else if (_WindCOntroller.WindLevel < 0)
            {
                _TargetAni.Play("leftimpact");

            }
            else
            {
                int index = Random.Range(0, 2);

                if (index == 0)
                {
                    _TargetAni.Play("leftimpact");

                }
                else
                {
                    _TargetAni.Play("rightimpact");
                }
                    
            }
            
        }
        
        StartCoroutine(Patten5SizeDownEffect(Player));

    }

    IEnumerator Patten5SizeDownEffect(GameObject Player)
    {
        yield return new WaitForSeconds(1.0f);

        if (_TargetAni != null)
        {
            _TargetAni.GetComponent<SpriteRenderer>().color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
            _TargetAni.gameObject.transform.localPosition = new Vector2(0, 2.88f);
            _TargetAni.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        }
        
        _Patten.SetActive(false);
        Destroy(Player);
        if (_Patten5SpriteRender != null)
        {
            _Patten5SpriteRender.sortingOrder = 1;
        }
        if(_ScoreController.CurrentScore < _ScoreController.ClearScore)
            _Patten5.UpdatePatten5Prefab();

    }

    public void SpriteRendererOver()
    {
        GetComponent<SpriteRenderer>().sortingOrder = 5;
    }
}
