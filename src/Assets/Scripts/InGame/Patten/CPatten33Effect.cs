/*
 * Plays a knock-over reaction for a pattern-3 target. The hit sprite leans right or left by wind
 * sign, or by a random pick when the wind level is zero, and then fades out. After 0.8 s more the
 * pattern object is hidden and its sprite is reset. If the level is not yet cleared, CPatten3 is
 * asked for a new target. With no wind controller the sprite is left unchanged and only the fade
 * runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten33Effect : MonoBehaviour {
    public SpriteRenderer _Patten33SpriteRender;
    public Sprite _Patten33OriginSprite;
    public Sprite _Patten33LeftSprite;
    public Sprite _Patten33RightSprite;
    public CWindController _WindCOntroller;
    public CPatten3 _Patten3;
    public GameObject _Patten;
    public CScoreController _ScoreController;
    IEnumerator Patten3SizeDownEffect() {
        // This waits 0.8 s after the fade ends. The whole reaction is about 0.5 s of fade plus
        // this pause.
        yield return new WaitForSeconds(0.8f);
        _Patten.SetActive(false);
        // The original sprite and opaque colour are restored, so the object is ready when it is
        // shown again.
        _Patten33SpriteRender.sprite = _Patten33OriginSprite;
        _Patten33SpriteRender.color = Vector4.one;

        // Once the clear score is reached, no new target is requested.
        if (_ScoreController.CurrentScore < _ScoreController.ClearScore)
        {
            _Patten3.UpdatePatten3Target();
        }
       
    }
    public void PattenEffect(GameObject Player) {

        if (_WindCOntroller != null) {
            Debug.Log("WindLEVEL : " + _WindCOntroller.WindLevel);
            if (_WindCOntroller.WindLevel > 0) {
                _Patten33SpriteRender.sprite = _Patten33RightSprite;
            } else if (_WindCOntroller.WindLevel < 0) {
                _Patten33SpriteRender.sprite = _Patten33LeftSprite;
            } else {
                int a = Random.Range(0, 2);
                if (a == 0) {
                    _Patten33SpriteRender.sprite = _Patten33LeftSprite;
                } else {
                    _Patten33SpriteRender.sprite = _Patten33RightSprite;
                }

            }

        }
        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut() {
        float alpha = 1;
        while (alpha > 0) {
            alpha -= 0.1f;
            _Patten33SpriteRender.color = new Vector4(1f, 1f, 1f, alpha);
            yield return new WaitForSeconds(0.05f);
        }
        // The fade hands off to the reset coroutine, so the reset always follows a full fade.
        StartCoroutine(Patten3SizeDownEffect());
    }
}
