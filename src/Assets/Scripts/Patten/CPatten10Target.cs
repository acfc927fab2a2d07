/*
 * Handles a Player-tagged collider reaching this target. It fades the player out, freezes its
 * movement and physics, and pins it near the target's centre. It then spawns a hit effect and a
 * score popup, adds points and updates the limit counter. Shared objects are found by name in
 * Start, so GameManager and PlayManager with the named components must exist before the first hit.
 * After scoring it notifies CPatten10 and hands the player to any PattenEffect or Patten20Effect
 * handler on this same GameObject, where per-pattern scripts run their own follow-up.
 */
using UnityEngine;
using System.Collections;

public class CPatten10Target : MonoBehaviour
{
    public CPatten10 _Patten10;

    private GameObject _TargetEffect;
    private GameObject _ScoreEffect;

    public Animator _TargetAni;
    public Animator _BackGroundANi;

    private CScoreController _ScoreConTroller;
    private CLimitController _LimitController;

    private AudioClip _TargetSound;
    private AudioSource _Audiosource;

    private CPattenController _PattenController;

    void Start()
    {
        _PattenController = GameObject.Find("GameManager").GetComponent<CPattenController>();

        int typeNum = _PattenController.TypeNum;
        // The pattern type held by the GameManager's CPattenController selects the alternate hit
        // effect for this listed set of types; every other type uses the default effect.
        if (typeNum == 10 || typeNum == 11 || typeNum == 12 || typeNum == 13 || typeNum == 16 || typeNum == 17 ||
            typeNum == 19 || typeNum == 20 || typeNum == 21 || typeNum == 22 || typeNum == 23 || typeNum == 26 ||
            typeNum == 27 || typeNum == 29 || typeNum == 30 || typeNum == 31 || typeNum == 39 ||
            typeNum == 100 || typeNum == 101 || typeNum == 102 || typeNum == 103)
        {
            _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect2;
        }
        else
        {
            _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect;
        }
        _ScoreEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._ScoreEffect;
        _TargetSound = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetSound;
        _Audiosource = Camera.main.GetComponent<AudioSource>();

        _ScoreConTroller = GameObject.Find("GameManager").GetComponent<CScoreController>();
        _LimitController = GameObject.Find("GameManager").GetComponent<CLimitController>();
    }
    public void PlayerFadeOut(Collider2D col)
    {
        StartCoroutine(PlayerFadeOutCoroutine(col));
    }

    IEnumerator PlayerFadeOutCoroutine(Collider2D col)
    {
        SpriteRenderer spriterender = col.GetComponent<SpriteRenderer>();

        float alpha = 1.0f;

        // Alpha drops by 0.1 every 0.02 s, so the sprite fades over about ten steps, roughly 0.2
        // s, before the player object is destroyed.
        while (alpha > 0.0f)
        {
            alpha = alpha - 0.1f;

            // Without a SpriteRenderer the loop still runs its steps and the object is still
            // destroyed at the end.
            if(spriterender != null)
                spriterender.color = new Color(1, 1, 1, alpha);

            yield return new WaitForSeconds(0.02f);
        }
        if(col !=null)
            Destroy(col.gameObject);

    }
    private void OnTriggerEnter2D(Collider2D col)
    {


        if (col.tag.Equals("Player"))
        {
            PlayerFadeOut(col);

            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();
            // A kinematic body stops gravity and collisions from moving the player while it is
            // pinned to the target.
            col.GetComponent<Rigidbody2D>().isKinematic = true;

            GameObject TargetEffect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity);

            _TargetAni.Play("ImPact");
            _BackGroundANi.Play("ImPact");

            int typeNum = _PattenController.TypeNum;
            // Effect lifetime uses the same type list plus 14: those types keep the effect for 1
            // s, the rest for 0.15 s.
            if (typeNum == 10 || typeNum == 11 || typeNum == 12 || typeNum == 13 || typeNum == 16 || typeNum == 17 ||
                typeNum == 19 || typeNum == 20 || typeNum == 21 || typeNum == 22 || typeNum == 23 || typeNum == 26 ||
                typeNum == 27 || typeNum == 29 || typeNum == 30 || typeNum == 31 || typeNum == 39 ||
                typeNum == 100 || typeNum == 101 || typeNum == 102 || typeNum == 103 || typeNum == 14)
            {
                Destroy(TargetEffect, 1.0f);
            }
            else
            {
                Destroy(TargetEffect, 0.15f);
            }

            // Parenting makes the player follow the target, offset by a random point within 0.3
            // units of its centre; insideUnitSphere also randomises z.
            col.transform.SetParent(gameObject.transform);
            col.transform.position = transform.position + Random.insideUnitSphere * 0.3f;
            CPlayerMove player = col.GetComponent<CPlayerMove>();
            player._IsPlay = false;
            col.GetComponent<Collider2D>().enabled = false;

            // Stopping CPlayerMove's coroutines and disabling it keeps any pending movement from
            // resuming after the hit.
            player.StopAllCoroutines();
            player._PlayerTrail.SetActive(false);
            player.enabled = false;
            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            col.GetComponent<Animator>().enabled = false;

            GameObject ScoreEffect = Instantiate(_ScoreEffect, col.transform.position, Quaternion.identity);
        
           
            // Patten10Score is read before Patten10ScoreUpdate runs, so that update only affects
            // the next hit.
            if(_Patten10.Patten10Score == 1)
            {
                ScoreEffect.GetComponent<CScoreEffect>().ShowScoreText(50);
                _ScoreConTroller.UpdateScore(50);
            }
            else
            {
                ScoreEffect.GetComponent<CScoreEffect>().ShowScoreText(1);
                _ScoreConTroller.UpdateScore(1);
            }
            

            

            _Patten10.Patten10ScoreUpdate();

            // SendMessage calls methods with these names on every component of this GameObject;
            // DontRequireReceiver avoids an error when none exists.
            gameObject.SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("Patten20Effect", col.gameObject, SendMessageOptions.DontRequireReceiver);

            _LimitController.UpdateLimitNum();

            Destroy(ScoreEffect, 1.0f);
                


        }
    }


   


}
