/*
 * Reacts to hits on a target that swaps its sprite at 60% of the clear score. At the full clear
 * score it removes every Player-tagged object and fades itself and its target away before
 * destroying itself. OnEnable replays the "input" animation each time the object is activated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CPatten32Effect : MonoBehaviour {

    public Animator _Patten11Animator;
    public CScoreController _ScoreController;
    public SpriteRenderer _SpriteRender;
    public SpriteRenderer _TargetRender;
    public Sprite _Patten32Sprite_2;

    private void OnEnable() {
        _Patten11Animator.Play("input");
    }
    public void PattenEffect(GameObject col) {

        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore) {

            // All Player-tagged objects are destroyed at once, including any still in flight.
            GameObject[] player = GameObject.FindGameObjectsWithTag("Player");
            foreach(GameObject a in player) {
                Destroy(a);
            }

            StartCoroutine(FadeOut());

        }

        // This check also runs after clearing, so the cleared target shows the second sprite as it
        // fades. With ClearScore 100, the sprite swaps at 60.
        if (_ScoreController.CurrentScore >= _ScoreController.ClearScore * 0.6f) {
            _SpriteRender.sprite = _Patten32Sprite_2;
        }

    }

    IEnumerator FadeOut() {
        float alpha = 1;
        while(alpha > 0) {
            alpha -= 0.1f;
            _SpriteRender.color = new Vector4(1f, 1f, 1f, alpha);
            _TargetRender.color = new Vector4(1f, 1f, 1f, alpha);

            yield return new WaitForSeconds(0.05f);
        }
        // Destroying the object ends this coroutine with it.
        Destroy(gameObject);
    }


}
