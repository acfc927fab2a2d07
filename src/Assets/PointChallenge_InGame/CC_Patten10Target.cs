/*
 * Handles a player landing on a pattern-10 target. The player is pinned, frozen and faded out, and
 * effects and sound play. Points depend on the CC_Patten10 countdown, then one shot is used up.
 * Shared prefabs and controllers are looked up by object name in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CC_Patten10Target : MonoBehaviour {

    public CC_Patten10 _Patten10;
    public Animator _TargetAni;
    private GameObject _TargetEffect;
    private GameObject _ScoreEffect;
    private CC_ScoreController _ScoreConTroller;
    private CC_LimitController _LimitController;

    void Start () {
        _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect;
        _ScoreEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._ScoreEffect;
        _ScoreConTroller =  GameObject.Find("ChallengeManager").GetComponent<CC_ScoreController>();
        _LimitController = GameObject.Find("ChallengeManager").GetComponent<CC_LimitController>();
    }

    public void PlayerFadeOut(Collider2D col)
    {
        StartCoroutine(PlayerFadeOutCoroutine(col));
    }

    IEnumerator PlayerFadeOutCoroutine(Collider2D col)
    {
        SpriteRenderer spriterender = col.GetComponent<SpriteRenderer>();
        float alpha = 1;


        // Alpha falls by 0.05 every 0.02 seconds, about 0.4 seconds in all. Unity's null check
        // then skips an object already destroyed elsewhere.
        while (alpha > 0)
        {
            alpha -= 0.05f;
            if (spriterender != null)
            {
                spriterender.color = new Color(1, 1, 1, alpha);
            }
            yield return new WaitForSeconds(0.02f);
        }
        if (col != null)
        {
            Destroy(col.gameObject);
        }

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
            PlayerFadeOut(col);
            GameObject TargetEffect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity);
            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();
            _TargetAni.Play("ImPact");
            Destroy(TargetEffect, 0.15f);
            //이펙트생성
            col.transform.SetParent(this.gameObject.transform);
            // Puts the child player within 0.1 units of the target centre.
            col.transform.position = transform.position + Random.insideUnitSphere * 0.1f;
            CPlayerMove _PlayerMove = col.GetComponent<CPlayerMove>();
            _PlayerMove._IsPlay = false;
            col.GetComponent<Collider2D>().enabled = false;

            //추가
            _PlayerMove.StopAllCoroutines();
            _PlayerMove._PlayerTrail.SetActive(false);
            _PlayerMove.enabled = false;
            col.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            col.GetComponent<Animator>().enabled = false;


            //점수 게산
            GameObject ScoreEffectObj = Instantiate(_ScoreEffect, col.transform.position, Quaternion.identity);
            // The hit that meets a countdown of 1 earns 50, and every other hit earns 1. With a
            // countdown of 5, four hits give 1 each and the fifth gives 50.
            if(_Patten10.Patten10Score == 1)
            {
                Debug.Log("50점!");
                ScoreEffectObj.GetComponent<CScoreEffect>().ShowScoreText(50);
                _ScoreConTroller.AddScore(50);
            }
            else
            {
                Debug.Log("1점!");
                ScoreEffectObj.GetComponent<CScoreEffect>().ShowScoreText(1);
                _ScoreConTroller.AddScore(1);
            }
            // Lowered after scoring, so the test above sees the value before this hit.
            _Patten10.Patten10ScoreUpdate();
            // Reaches components on this GameObject, such as CC_Patten10Effect;
            // DontRequireReceiver avoids an error when none has the method.
            SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
            // This may end the run, change the wind or spawn the next player.
            _LimitController.UpdateLImitNum();
            Destroy(ScoreEffectObj, 1f);
        }
    }
}
