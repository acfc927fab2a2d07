/*
 * Handles a Player-tagged projectile hitting a challenge-mode target in one of two ways, chosen by
 * _IsTarget. When _IsTarget is false, the projectile is stopped, recentred on this target, pushed
 * toward _TargetEndPos and faded out, with no score or limit change. When it is true, the
 * projectile is stuck to the target like a normal hit, a floating score appears, TargetScore goes
 * to the ChallengeManager's CC_ScoreController, and its CC_LimitController is updated. Start
 * caches the prefabs and controllers both branches use, so it must run before any hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CC_Patten63Target : MonoBehaviour
{
    #region static
    /// <summary>
    /// Read only at collision time, so changing it between hits changes how the next projectile is
    /// treated.
    /// </summary>
    public bool _IsTarget;
    /// <summary>
    /// Used only by the non-scoring branch, as the point the projectile is pushed toward.
    /// </summary>
    public Transform _TargetEndPos;
    public int TargetScore;
    #endregion
    #region public GameObject
    public Animator _TargetAni;
    GameObject _TargetEffect;
    GameObject _ScoreEffect;


    #endregion

    #region private Instance
    CC_ScoreController _ScoreConTroller;
    CC_LimitController _LimitController;

    CCameraShaking _CameraShaking;

    AudioClip _TargetSound;
    AudioSource _Audiosource;
    #endregion
    #region Function

    // Use this for initialization
    void Start()
    {
        _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect;
        _Audiosource = Camera.main.GetComponent<AudioSource>();
        _ScoreEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._ScoreEffect;
        _ScoreConTroller = GameObject.Find("ChallengeManager").GetComponent<CC_ScoreController>();
        _LimitController = GameObject.Find("ChallengeManager").GetComponent<CC_LimitController>();
        _CameraShaking = Camera.main.GetComponent<CCameraShaking>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
            if (!_IsTarget)
            {
                
                PlayerFadeOut(col); //페이드 아웃
                GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();

                // In this branch the Rigidbody2D is kept dynamic, because the force added below
                // must move the projectile after it is recentred.
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                col.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                col.transform.position = transform.position + Random.insideUnitSphere * 0.1f; //오브젝트 위치
                _CameraShaking.Shake(); //카메라 흔들기

                // CPlayerMove stays on the projectile here; only its coroutines are stopped, and
                // _IsPlay is left unchanged.
                CPlayerMove PlayerMove = col.GetComponent<CPlayerMove>();
                PlayerMove.StopAllCoroutines(); //코루틴 멈추게
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

                PlayerMove._PlayerTrail.SetActive(false);


                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

                GameObject TargetEffect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity); //표적 맞추면 뻥 이펙트 출력
                _TargetAni.Play("ImPact");
                Destroy(TargetEffect, 0.15f);

                Debug.Log("충돌처리가완료되었습니다");



                // The direction is normalized before scaling, so the push always has magnitude
                // 300; an end point 2 or 20 units away gives the same force.
                col.GetComponent<Rigidbody2D>().AddForce((_TargetEndPos.position - col.transform.position).normalized * 300f);
                col.transform.SetParent(this.gameObject.transform); //표창 부모를 오브젝트로 설정
                // The collider stays enabled in this branch, so the redirected projectile can
                // still enter other triggers while it fades.
                col.GetComponent<Animator>().enabled = false;
                this.gameObject.SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
                this.gameObject.SendMessage("Patten8Effects", SendMessageOptions.DontRequireReceiver);

            }
            else
            {
                
                PlayerFadeOut(col); //페이드 아웃
                GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();

                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                col.GetComponent<Rigidbody2D>().angularVelocity = 0f;
                // This branch stops the projectile fully: velocities are zeroed and the body is
                // put to sleep, then CPlayerMove and the Rigidbody2D are destroyed at the end of
                // the frame.
                col.GetComponent<Rigidbody2D>().Sleep();

                col.transform.position = transform.position + Random.insideUnitSphere * 0.1f; //오브젝트 위치
                _CameraShaking.Shake(); //카메라 흔들기

                CPlayerMove PlayerMove = col.GetComponent<CPlayerMove>();
                PlayerMove._IsPlay = false; //점점 높이 갈수록 움직이던게 멈춤
                PlayerMove.StopAllCoroutines(); //코루틴 멈추게
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                PlayerMove._PlayerTrail.SetActive(false);
                Destroy(PlayerMove);
                col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                Destroy(col.GetComponent<Rigidbody2D>());

                GameObject TargetEffect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity); //표적 맞추면 뻥 이펙트 출력
                _TargetAni.Play("ImPact");
                Destroy(TargetEffect, 0.15f);
                col.transform.SetParent(this.gameObject.transform); //표창 부모를 오브젝트로 설정
                col.GetComponent<Collider2D>().enabled = false;
                col.GetComponent<Animator>().enabled = false;
                // The score popup spawns at the projectile's snapped position, shows TargetScore
                // and is removed after 1 s, independently of the score update.
                GameObject ScoreEffect = Instantiate(_ScoreEffect, col.transform.position, Quaternion.identity);
                ScoreEffect.GetComponent<CScoreEffect>().ShowScoreText(TargetScore);

                _ScoreConTroller.AddScore(TargetScore); //점수 증가
                Destroy(ScoreEffect, 1f);
                this.gameObject.SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
                this.gameObject.SendMessage("Patten8Effects", SendMessageOptions.DontRequireReceiver);
                _LimitController.UpdateLImitNum();
            }


        }

    }
    public void PlayerFadeOut(Collider2D col) //페이드 아웃 기능
    {
        StartCoroutine(PlayerFadeOutCoroutine(col));
    }
    /// <summary>
    /// Alpha drops by 0.05 every 0.02 s, which takes about twenty steps or roughly 0.4 s, twice as
    /// long as the CBodyTarget fade, before the projectile is destroyed.
    /// </summary>
    IEnumerator PlayerFadeOutCoroutine(Collider2D col)
    {
        SpriteRenderer spriterender = col.GetComponent<SpriteRenderer>();
        float alpha = 1.0f;
        while (alpha > 0.0f)
        {
            alpha -= 0.05f;
            if(spriterender != null)
            {
                spriterender.color = new Color(1f, 1f, 1f, alpha);
            }
            yield return new WaitForSeconds(0.02f);


        }
        // Guarded because the projectile may already be destroyed when the fade finishes.
        if(col != null)
        {
          Destroy(col.gameObject);
        }
    }
    #endregion
}
