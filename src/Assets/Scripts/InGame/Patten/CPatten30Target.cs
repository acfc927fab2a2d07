/*
 * Handles a player projectile entering a target that only scores while _IsTarget is set. Start
 * caches the shared managers and picks one of two hit effects by pattern type. Either kind of hit
 * snaps the player onto the target, shakes the camera, plays the impact and fades the player out.
 * It then sends PattenEffect and Patten8Effects to the other components on this object. Only a hit
 * during the target window adds TargetScore, strips the player of movement and physics, and
 * updates the limit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten30Target : MonoBehaviour {
    public bool _IsTarget;
    public Transform _TargetEndPos;
    public int TargetScore;

    public Animator _TargetAni;

    GameObject _TargetEffect;
    GameObject _ScoreEffect;
    CScoreController _ScoreConTroller;
    CLimitController _LimitController;
    CCameraShaking _CameraShaking;
    AudioClip _TargetSound;
    AudioSource _Audiosource;

    CPattenController _PattenController;
    void Start() {
        _PattenController = GameObject.Find("GameManager").GetComponent<CPattenController>();
        // These TypeNum values use _TargetEffect2. Every other type uses _TargetEffect.
        if (_PattenController.TypeNum == 10 || _PattenController.TypeNum == 11 || _PattenController.TypeNum == 12 || _PattenController.TypeNum == 13 || _PattenController.TypeNum == 16 || _PattenController.TypeNum == 17 || _PattenController.TypeNum == 19 || _PattenController.TypeNum == 20 || _PattenController.TypeNum == 21 || _PattenController.TypeNum == 22 || _PattenController.TypeNum == 23 || _PattenController.TypeNum == 26 || _PattenController.TypeNum == 27 || _PattenController.TypeNum == 29 || _PattenController.TypeNum == 30 || _PattenController.TypeNum == 31 || _PattenController.TypeNum == 39 || _PattenController.TypeNum == 100 || _PattenController.TypeNum == 101 || _PattenController.TypeNum == 102 || _PattenController.TypeNum == 103) {
            _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect2;

        } else {
            _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect;
        }
        _Audiosource = Camera.main.GetComponent<AudioSource>();
        _ScoreEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._ScoreEffect;
        _ScoreConTroller = GameObject.Find("GameManager").GetComponent<CScoreController>();
        _LimitController = GameObject.Find("GameManager").GetComponent<CLimitController>();
        _CameraShaking = Camera.main.GetComponent<CCameraShaking>();

    }
    void OnTriggerEnter2D(Collider2D col) {
        // Only objects tagged Player are handled.
        if (col.tag.Equals("Player")) {
            if (_IsTarget == false) {
                PlayerFadeOut(col);
                GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                col.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                // insideUnitSphere offsets the player by up to 0.1 on every axis, z included, so
                // stacked hits do not overlap exactly.
                col.transform.position = transform.position + Random.insideUnitSphere * 0.1f;
                _CameraShaking.Shake();
                CPlayerMove _CPlayMove = col.GetComponent<CPlayerMove>();
                _CPlayMove.StopAllCoroutines();
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                _CPlayMove._PlayerTrail.SetActive(false);
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                GameObject _Effect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity);

                _TargetAni.Play("ImPact");
                Destroy(_Effect, 0.15f);
                Debug.Log("충돌처리가완료되었습니다");
                // On a miss the player keeps its Rigidbody2D and is pushed toward _TargetEndPos
                // with a force of 300, after its velocity was zeroed.
                col.GetComponent<Rigidbody2D>().AddForce((_TargetEndPos.position - col.transform.position).normalized * 300f);
                // Parenting makes the player move with the target's animation.
                col.transform.SetParent(gameObject.transform);
                col.GetComponent<Animator>().enabled = false;
                // SendMessage reaches every component on this object that has a method with that
                // name. DontRequireReceiver lets the call pass silently when none does.
                gameObject.SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
                SendMessage("Patten8Effects", SendMessageOptions.DontRequireReceiver);


            } else {
                PlayerFadeOut(col);
                GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();

                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                col.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                col.GetComponent<Rigidbody2D>().Sleep();
                // Putting the body to sleep and zeroing its velocity keeps the snap from being
                // undone in this frame.
                col.transform.position = transform.position + Random.insideUnitSphere * 0.1f;
                _CameraShaking.Shake();
                CPlayerMove _CPlayMove = col.GetComponent<CPlayerMove>();
                _CPlayMove._IsPlay = false;
                _CPlayMove.StopAllCoroutines();
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                _CPlayMove._PlayerTrail.SetActive(false);
                // Destroy takes effect at the end of the frame, so the GetComponent calls on the
                // next lines still find these components.
                Destroy(_CPlayMove);
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                Destroy(col.GetComponent<Rigidbody2D>());

                GameObject _Effect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity);
                _TargetAni.Play("ImPact");
                Destroy(_Effect, 0.15f);
                col.transform.SetParent(gameObject.transform);
                col.GetComponent<Collider2D>().enabled = false;

                col.GetComponent<Animator>().enabled = false;

                GameObject _ScoreEffects = Instantiate(_ScoreEffect, col.transform.position, Quaternion.identity);
                _ScoreEffects.GetComponent<CScoreEffect>().ShowScoreText(TargetScore);
                // The score is only added on this branch. A hit outside the target window scores
                // nothing.
                _ScoreConTroller.UpdateScore(TargetScore);
                Destroy(_ScoreEffects, 1f);
                gameObject.SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
                SendMessage("Patten8Effects", SendMessageOptions.DontRequireReceiver);
                SendMessage("UpdateCountScore", SendMessageOptions.DontRequireReceiver);
                _LimitController.UpdateLimitNum();
            }
        }
    }


    public void PlayerFadeOut(Collider2D col) {
        StartCoroutine(PlayerFadeOutCoroutine(col));
    }

    /// <summary>
    /// The alpha drops by 0.05 every 0.02 s, about 0.4 s over 20 steps. The colour is set to white,
    /// which replaces any tint.
    /// </summary>
    IEnumerator PlayerFadeOutCoroutine(Collider2D col) {
        SpriteRenderer spriterender = col.GetComponent<SpriteRenderer>();
        float alpha = 1;
        while (alpha > 0) {
            alpha -= 0.05f;
            if (spriterender != null) {
                spriterender.color = new Color(1f, 1f, 1f, alpha);
            }

            yield return new WaitForSeconds(0.02f);

        }
        // The player may already be gone, so it is destroyed only if the collider is still alive.
        if (col != null) {
            Destroy(col.gameObject);
        }

    }
}
