/*
 * Handles a dagger hitting this target. Start finds the shared effects, sound, score controller
 * and limit controller through named scene objects. For a collider tagged Player, OnTriggerEnter2D
 * freezes the dagger's physics, pins it near the target, stops its CPlayerMove and plays the
 * impact effects. It then adds score, sends pattern-effect messages to this object, updates the
 * limit count and destroys the dagger. PlayerFadeOut runs a separate alpha fade on the same
 * collider.
 */
using UnityEngine;
using System.Collections;

public class CC_Target : MonoBehaviour
{
    public int TargetScore; //얻게 될 점수
    public Animator _TargetAni;

    GameObject _TargetEffect;
    GameObject _ScoreEffect;
    CC_ScoreController _ScoreController;
    CC_LimitController _LimitController;
    CCameraShaking _CameraShaking;
    AudioClip _TargetSound;
    AudioSource _Audiosource;
	CC_DataManager _DataManager;
    void Start()
    {
        _TargetEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetEffect;
        _ScoreEffect = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._ScoreEffect; 
        _ScoreController = GameObject.Find("ChallengeManager").GetComponent<CC_ScoreController>();
        _LimitController = GameObject.Find("ChallengeManager").GetComponent<CC_LimitController>();
        _CameraShaking = Camera.main.GetComponent<CCameraShaking>();
        _TargetSound = GameObject.Find("PlayManager").GetComponent<CPlayStorage>()._TargetSound;
        _Audiosource = Camera.main.GetComponent<AudioSource>();

		_DataManager = GameObject.Find ("ChallengeManager").GetComponent<CC_DataManager> ();
    }


    public void PlayerFadeOut(Collider2D col)
    {
        StartCoroutine(PlayerFadeOutCoroutine(col));

    }
    /// <summary>
    /// Alpha drops 0.05 every 0.02 s, about 20 steps. OnTriggerEnter2D destroys the dagger at the
    /// end of the same frame, and Unity's null comparison then treats the destroyed renderer and
    /// collider as null, so the guards keep the loop from touching them.
    /// </summary>
    IEnumerator PlayerFadeOutCoroutine(Collider2D col)
    {
        SpriteRenderer spriterender =  col.GetComponent<SpriteRenderer>();

        float alpha = 1.0f;
        while (alpha > 0f)
        {
            alpha -= 0.05f;
            if (spriterender != null)
            {
                spriterender.color = new Color(1f, 1f, 1, alpha);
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
            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect3();
            // Making the body kinematic and zeroing its motion keeps physics from carrying the
            // dagger past the target.
            col.GetComponent<Rigidbody2D>().isKinematic = true;
            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            col.GetComponent<Rigidbody2D>().angularVelocity = 0f;
            col.GetComponent<Rigidbody2D>().Sleep();
            // Places the dagger within 0.1 units of the target's centre.
            col.transform.position = transform.position + Random.insideUnitSphere * 0.1f;
            _CameraShaking.Shake();
            CPlayerMove _PlayerMove = col.GetComponent<CPlayerMove>();
            _PlayerMove._IsPlay = false;
            _PlayerMove.StopAllCoroutines();

            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            _PlayerMove._PlayerTrail.SetActive(false);
            GameObject _TargetGameObject = Instantiate(_TargetEffect, col.transform.position, Quaternion.identity);

            _TargetAni.Play("ImPact");

            // The impact effect lives for 0.15 s.
            Destroy(_TargetGameObject, 0.15f);
            col.transform.SetParent(gameObject.transform);
            col.GetComponent<Collider2D>().enabled = false;
            col.GetComponent<Animator>().enabled = false;
            _ScoreController.AddScore(TargetScore);
            GameObject _ScoreObjEffect = Instantiate(_ScoreEffect, col.transform.position, Quaternion.identity);
            _ScoreObjEffect.GetComponent<CScoreEffect>().ShowScoreText(TargetScore);
            Destroy(_ScoreObjEffect, 1.0f);
            // DontRequireReceiver lets targets without pattern components ignore these messages;
            // CChallengeEffect.PattenEffect is one receiver, and it fades out the dagger.
            gameObject.SendMessage("PattenEffect", col.gameObject,SendMessageOptions.DontRequireReceiver);
            gameObject.SendMessage("Patten8Effects",SendMessageOptions.DontRequireReceiver);
            _LimitController.UpdateLImitNum();
            Destroy(col.gameObject);


        }

    }
}
