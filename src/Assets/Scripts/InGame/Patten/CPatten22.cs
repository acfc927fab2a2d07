/*
 * Spawns one moving body from a random side shortly after being enabled. While it is spawned, the
 * walls are lifted and the collider is solid for three seconds at a boosted speed. Then the walls
 * return, the collider becomes a trigger again, players are created and the speed is set to a unit
 * value based on the sprite's flip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten22 : MonoBehaviour
{
    public Transform[] _Patten22GenPos;
    public GameObject _Patten22Noru;
    public GameObject _LeftWall;
    public GameObject _RightWall;

    public CPlayManager _PlayManager;

    private void OnEnable()
    {
        // The 0.1-second delay starts the spawn just after the object is enabled.
        Invoke("Patten23Start", 0.1f);
    }

    public void Patten23Start()
    {
        // The int overload excludes the upper bound, so this yields only 0 or 1.
        int randomGenPos = Random.Range(0, 2);
        if (randomGenPos == 0)
        {
            GameObject Noru = Instantiate(_Patten22Noru, _Patten22GenPos[0].position, Quaternion.identity);
            Debug.Log("노루이속!!" + Noru.GetComponent<Cpatten2Movement>()._Movespeed);
            // Side 0 reverses the speed and flips the sprite horizontally, while side 1 instead
            // mirrors localScale.x and leaves flipX false.
            Noru.GetComponent<Cpatten2Movement>()._Movespeed *= -1;
            Noru.GetComponent<SpriteRenderer>().flipX = true;
            StartCoroutine(NorouMoveStart(Noru.GetComponent<Collider2D>()));
        }
        else
        {
            GameObject Noru = Instantiate(_Patten22Noru, _Patten22GenPos[1].position, Quaternion.identity);
            Noru.transform.localScale = new Vector3(-Noru.transform.localScale.x, Noru.transform.localScale.y, Noru.transform.localScale.z);
            StartCoroutine(NorouMoveStart(Noru.GetComponent<Collider2D>()));
        }
    }

    IEnumerator NorouMoveStart(Collider2D col)
    {
        col.isTrigger = false;
        _LeftWall.SetActive(false);
        _RightWall.SetActive(false);
        // The int overload of Random.Range returns 1 or 2, so the speed is kept or doubled. For
        // example, a speed of 3 on side 0 becomes -3, then -6.
        float RandomMoveSpeed = Random.Range(1, 3);
        col.GetComponent<Cpatten2Movement>()._Movespeed *= RandomMoveSpeed;
        Debug.Log("노루이속!!" + col.GetComponent<Cpatten2Movement>()._Movespeed);
        yield return new WaitForSeconds(3f);
        _LeftWall.SetActive(true);
        _RightWall.SetActive(true);
        col.isTrigger = true;
        yield return new WaitForSeconds(0.1f);
        _PlayManager.MakePlayerPrefabs();
        // flipX is set only for side 0, so that spawn ends at speed -1 and a side-1 spawn ends at
        // +1, whatever the boost was.
        if (col.GetComponentInChildren<SpriteRenderer>().flipX)
        {
            col.GetComponentInChildren<Cpatten2Movement>()._Movespeed = -1;
        }
        else
        {

            col.GetComponentInChildren<Cpatten2Movement>()._Movespeed = 1;
        }

    }
}
