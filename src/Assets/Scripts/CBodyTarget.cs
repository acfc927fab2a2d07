/*
 * Turns a target into a catch point for the Player-tagged projectile. On contact the projectile is
 * frozen, stripped of its movement and physics, stuck to the target with an impact effect and
 * animation, and faded out. Start must run first, because it caches the GameManager, PlayManager
 * and camera components that the trigger handler uses. The TypeNum of the shared CPattenController
 * decides which impact prefab is spawned and how long it lives. Each hit adds TargetScore through
 * the score controller, notifies optional PattenEffect and Patten8Effects receivers on this
 * object, and updates the limit controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CBodyTarget : MonoBehaviour
{
    /// <summary>
    /// Points passed to CScoreController.UpdateScore on each hit, set per target on the component.
    /// </summary>
    public int TargetScore;
    #region static
  
    #endregion
    #region public GameObject
    public Animator _TargetAni;


    #endregion

    #region private GameObject
    GameObject _TargetEffect;

    #endregion

    #region private Instance
    CScoreController _ScoreConTroller;
    CLimitController _LimitController;

    CCameraShaking _CameraShaking;

    AudioClip _TargetSound;
    AudioSource _Audiosource;
    CPattenController _PattenController;
    #endregion
    #region Function

    // Use this for initialization
    void Start()
    {

        _PattenController = GameObject.Find("GameManager").GetComponent<CPattenController>();
        // These TypeNum values select the alternate _TargetEffect2 prefab, and every other value
        // uses _TargetEffect. The lifetime list in OnTriggerEnter2D repeats these values plus 14,
        // so type 14 gets the default prefab but keeps it for 1 s.
        if(_PattenController.TypeNum ==10 || _PattenController.TypeNum== 11 
            || _PattenController.TypeNum ==12|| _PattenController.TypeNum == 13 
            || _PattenController.TypeNum == 16 || _PattenController.TypeNum == 17 
            ||  _PattenController.TypeNum == 19 || _PattenController.TypeNum == 20 
            || _PattenController.TypeNum == 21 || _PattenController.TypeNum == 22
            || _PattenController.TypeNum == 23 || _PattenController.TypeNum == 26
            || _PattenController.TypeNum == 27 || _PattenController.TypeNum == 29
            || _PattenController.TypeNum == 30 || _PattenController.TypeNum == 31
            || _PattenController.TypeNum == 39
            || _PattenController.TypeNum == 100 || _PattenController.TypeNum == 101
            || _PattenController.TypeNum == 102 || _PattenController.TypeNum == 103)
        {
            _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect2;
        }
        else
        {
            _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect;
        }
            
        _Audiosource = Camera.main.GetComponent<AudioSource>();
        _ScoreConTroller = GameObject.Find("GameManager").GetComponent<CScoreController>();
        _LimitController = GameObject.Find("GameManager").GetComponent<CLimitController>();
        _CameraShaking = Camera.main.GetComponent<CCameraShaking>();
    }
    public void PlayerFadeOut(Collider2D col) //페이드 아웃 기능
    {
        StartCoroutine(PlayerFadeOutCoroutine(col));
    }
    /// <summary>
    /// Lowers the sprite alpha by 0.1 every 0.02 s, which takes about ten steps or roughly 0.2 s,
    /// then destroys the projectile; RGB is forced to white on each step.
    /// </summary>
    IEnumerator PlayerFadeOutCoroutine(Collider2D col)
    {
        SpriteRenderer spriterender = col.GetComponent<SpriteRenderer>();
        float alpha = 1.0f;
        while (alpha > 0.0f)
        {
            alpha -= 0.1f;
            if (spriterender != null)
            {
                spriterender.color = new Color(1f, 1f, 1f, alpha);
            }
            yield return new WaitForSeconds(0.02f);


        }
        // The projectile may already be gone when the fade ends, so its destruction is guarded.
        if (col != null)
        {
           Destroy(col.gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
            PlayerFadeOut(col); //페이드 아웃
            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();
            // Kinematic mode and zeroed velocities stop physics from moving the projectile for the
            // rest of this frame, because the Rigidbody2D removed below is only destroyed at the
            // end of the frame.
            col.GetComponent<Rigidbody2D>().isKinematic = true; //키네마틱 활성화
            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            col.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            col.GetComponent<Rigidbody2D>().Sleep();

            // Snaps the projectile to the target centre with a random offset of up to 0.1 units in
            // any direction, z included.
            col.transform.position = transform.position + Random.insideUnitSphere * 0.1f; //오브젝트 위치
            _CameraShaking.Shake(); //카메라 흔들기

            CPlayerMove PlayerMove = col.GetComponent<CPlayerMove>();
            PlayerMove._IsPlay = false; //점점 높이 갈수록 움직이던게 멈춤
            PlayerMove.StopAllCoroutines(); //코루틴 멈추게
            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            PlayerMove._PlayerTrail.SetActive(false);
            // CPlayerMove is removed only after its coroutines are stopped and its trail is
            // hidden, so nothing of it keeps driving the stuck projectile.
            Destroy(PlayerMove);
            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            Destroy(col.GetComponent<Rigidbody2D>());

            GameObject TargetEffect = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity); //표적 맞추면 뻥 이펙트 출력
            _TargetAni.Play("ImPact");
            // Types listed here keep the impact effect for 1 s; all others remove it after 0.15 s.
            if (_PattenController.TypeNum == 10 || _PattenController.TypeNum == 11
            || _PattenController.TypeNum == 12 || _PattenController.TypeNum == 13
            || _PattenController.TypeNum == 16 || _PattenController.TypeNum == 17
            || _PattenController.TypeNum == 19 || _PattenController.TypeNum == 20 
            || _PattenController.TypeNum == 21 || _PattenController.TypeNum == 22
            || _PattenController.TypeNum == 23 || _PattenController.TypeNum == 26                                                                                                     
            || _PattenController.TypeNum == 27 || _PattenController.TypeNum == 29
            || _PattenController.TypeNum == 30 || _PattenController.TypeNum == 31
            || _PattenController.TypeNum == 39
            || _PattenController.TypeNum == 100 || _PattenController.TypeNum == 101
            || _PattenController.TypeNum == 102 || _PattenController.TypeNum == 103

            || _PattenController.TypeNum == 14)
            {
                Destroy(TargetEffect, 1f);
            }
            else
            {
                Destroy(TargetEffect, 0.15f);
            }
            // Parenting makes the projectile follow the target's movement while it fades, and the
            // disabled collider keeps it from entering this handler again.
            col.transform.SetParent(this.gameObject.transform); //표창 부모를 오브젝트로 설정
            col.GetComponent<Collider2D>().enabled = false;
            col.GetComponent<Animator>().enabled = false;
            _ScoreConTroller.UpdateScore(TargetScore); //점수 증가
            // With DontRequireReceiver, pattern-specific components on this object can react to
            // the hit, the first one receiving the projectile; if none implements the method,
            // nothing happens.
            this.gameObject.SendMessage("PattenEffect", col.gameObject, SendMessageOptions.DontRequireReceiver);
            this.gameObject.SendMessage("Patten8Effects", SendMessageOptions.DontRequireReceiver);
            _LimitController.UpdateLimitNum();
        }


    }
    #endregion
}
