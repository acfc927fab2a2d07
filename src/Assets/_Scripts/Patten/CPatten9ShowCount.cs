/*
 * Drives a single cell of the CPatten9 round: the main-target flash with its sound and effect,
 * horizontal moves to a target x, and a one-time start of play. ShowMainTargeting chains by Invoke
 * to HideMainTargeTing after 1 s, then to SelectCount 0.5 s later, which hands control back to
 * _Patten9.CheckPatten9SelectCount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CPatten9ShowCount : MonoBehaviour
{

    public SpriteRenderer _SpriteRender;
    public Sprite _Patten9OriginSprite;
    public Sprite _Patten9RedSprite;

    public GameObject _BoomEffect;
    public Transform _BoomEffectPoint;


    public CPatten9 _Patten9;

    public float Patten9MoveSpeed;

    public float BoomEffectDelayTime;

    CPlayManager _PlayerManager;

    // Use this for initialization
    void Start()
    {
        _PlayerManager = GameObject.Find("PlayManager").GetComponent<CPlayManager>();
    }

    /// <summary>
    /// Marks this cell as the main target by giving a CTarget in its children a score of 10 and
    /// retagging the renderer's GameObject.
    /// </summary>
    public void ShowMainTargeting()
    {
        _SpriteRender.sprite = _Patten9RedSprite;
        GetComponentInChildren<CTarget>().TargetScore = 10;
        _SpriteRender.tag = "ClearTarget";

        Invoke("HideMainTargeTing", 1f);
    }

    public void AgainShowMainTargeting()
    {
       
        // The effect and red sprite reappear only while the CTarget on _BoomEffectPoint has a
        // positive score.
        if (_BoomEffectPoint.GetComponent<CTarget>().TargetScore > 0)
        {
            GameObject _bommEfft = Instantiate(_BoomEffect, _BoomEffectPoint.position, Quaternion.identity);
            Destroy(_bommEfft, BoomEffectDelayTime);

            _SpriteRender.sprite = _Patten9RedSprite;

            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect6();
        }
    }

    void HideMainTargeTing()
    {
        Invoke("SelectCount", 0.5f);
        GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect6();


        GameObject _bom = Instantiate(_BoomEffect, _BoomEffectPoint.position, Quaternion.identity);
        Destroy(_bom, BoomEffectDelayTime);
        _SpriteRender.sprite = _Patten9OriginSprite;
    }
    void SelectCount()
    {
        _Patten9.CheckPatten9SelectCount();
    }

    /// <summary>
    /// Only the x difference between the target and the current world position matters. A zero
    /// difference starts no move, but GameStart is still scheduled 1 s later on every call.
    /// </summary>
    public void CalcuLatedDistAndMove(Vector2 TargetVector)
    {

        float Targetdistance = TargetVector.x - transform.position.x;
        if (Targetdistance > 0)
        {
            StartCoroutine(Patten9StartPlusMove(Targetdistance));
        }
        else if (Targetdistance < 0)
        {
            StartCoroutine(Patten9StartMinusMove(Targetdistance));
        }

        Invoke("GameStart",1f);
        
    }

    void GameStart()
    {
        // Clearing _IsStart before MakePlayerPrefabs means only the first of the cells' scheduled
        // GameStart calls spawns the players.
        if (GameObject.Find("PlayManager").GetComponent<CPlayManager>()._IsStart)
        {
            GameObject.Find("PlayManager").GetComponent<CPlayManager>()._IsStart = false;
            GameObject.Find("PlayManager").GetComponent<CPlayManager>().MakePlayerPrefabs();
        }
    }

    /// <summary>
    /// Moves right in steps of Patten9MoveSpeed * 0.01 and stops before any step that would pass
    /// the target, so it can fall short by up to one step: dist 0.25 with a step of 0.1 moves 0.2.
    /// WaitForSeconds uses scaled time, so a pause halts the move.
    /// </summary>
    IEnumerator Patten9StartPlusMove(float dist)
    {
        while (true)
        {
            dist -= Patten9MoveSpeed * 0.01f;
            if (dist <= 0)
            {
                break;
            }
            transform.Translate(Vector2.left * Patten9MoveSpeed *-0.01f);
            yield return new WaitForSeconds(0.001f);
        }
    }
    /// <summary>
    /// Mirror of the right move for negative distances, stepping left until the remaining distance
    /// reaches zero.
    /// </summary>
    IEnumerator Patten9StartMinusMove(float dist)
    {

        while (true)
        {
            dist += Patten9MoveSpeed * 0.01f;
            if (dist >= 0)
            {
                break;
            }
            transform.Translate(Vector2.left * (Patten9MoveSpeed * 0.01f));
            yield return new WaitForSeconds(0.001f);
        }
    }


}
