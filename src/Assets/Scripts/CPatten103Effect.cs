/*
 * Runs a target with two states. A hit while _IsAttack is false switches to the attack head sprite
 * and shows the warning; 3.5 seconds later the head reverts and CPatten103MakeTarget spawns a new
 * target. A hit while _IsAttack is true, including body hits forwarded by CPatten103BodyEffect,
 * shakes the camera, shows the attack panel, sets _IsEnd, and after 1.3 seconds pauses the game
 * with the mission-fail panel. A normal hit that reaches ClearScore also hides the sprites of all
 * active Noru-tagged objects and fades the parts out.
 */
using UnityEngine;
using System.Collections;

public class CPatten103Effect : MonoBehaviour
{
    public GameObject _Waring;
    public SpriteRenderer _Patten103Head;
    public Sprite _HeadImage_2;
    public Sprite _HeadImage_1;
    public GameObject _AttackPanel;
    public GameObject _MissionFailPanel;
    public CScoreController _ScoreController;

    /// <summary>
    /// _IsAttack marks the 3.5-second window after a normal hit. _IsEnd is set on the failure path
    /// and stops Patten103_1Again from running.
    /// </summary>
    public bool _IsAttack=false;
    bool _IsEnd = false;


    public SpriteRenderer _Head;
    public SpriteRenderer _Body;
    public SpriteRenderer _Leg1;
    public SpriteRenderer _Leg2;
    public SpriteRenderer _Target;



    public CPatten103MakeTarget _MakeTarget;

    public void PattenEffect(GameObject col)
    {
        if (_IsAttack == true)
        {
             Camera.main.GetComponent<CCameraShaking>().Shake();
             _AttackPanel.SetActive(true);
            _IsEnd = true;

            // The attack panel is destroyed after one second, and the fail panel appears 0.3
            // seconds after that.
            Destroy(_AttackPanel, 1.0f);
            Invoke("ShowMissionFailPanel", 1.3f);
        }
        else
        {
            // The flag is set before the score check, so even the clearing hit enters the attack
            // state and schedules its revert.
            _IsAttack = true;

            if (_ScoreController.CurrentScore >= _ScoreController.ClearScore)
            {
                // Only active objects are found, and each one must have a SpriteRenderer.
                GameObject[] Noru = GameObject.FindGameObjectsWithTag("Noru");
                for (int i = 0; i < Noru.Length; i++)
                {
                    Noru[i].GetComponent<SpriteRenderer>().enabled = false;

                }
                StartCoroutine(FadeOut());

            }
            _Patten103Head.sprite = _HeadImage_2;
           
            if (_Waring != null)
            {
                _Waring.SetActive(true);
            }
          
            Invoke("Patten103_1Again", 3.5f);
        }
    }

    IEnumerator FadeOut()
    {
        Destroy(_Waring);
        if (_Waring != null)
        {
            _Waring.SetActive(false);

        }
        float f = 1;
        // Because the loop uses >=, alpha steps down from 0.9 until it falls below zero.
        while (f >= 0)
        {
            f -= 0.1f;
            _Head.color = new Vector4(1, 1, 1, f);
            _Body.color = new Vector4(1, 1, 1, f);
            _Leg1.color = new Vector4(1, 1, 1, f);
            _Leg2.color = new Vector4(1, 1, 1, f);
            _Target.color = new Vector4(1, 1, 1, f);
            yield return new WaitForSeconds(0.05f);

        }
    }


    void ShowMissionFailPanel()
    {
        // A time scale of 0 freezes scaled time and WaitForSeconds. CPatten103Make sets it back to
        // 1 in its Start.
        Time.timeScale = 0;
        _MissionFailPanel.SetActive(true);
    }

    /// <summary>
    /// Runs 3.5 seconds after each normal hit. The _IsEnd check stops it from spawning targets
    /// after a failure.
    /// </summary>
    void Patten103_1Again()
    {
        if (_IsEnd)
            return;

        _IsAttack = false;
        _Patten103Head.sprite = _HeadImage_1;
        if (_Waring != null)
        {
            _Waring.SetActive(false);
        }
        _MakeTarget.Patten103MakeTargets();

        Debug.Log("타겟생성완료");
    }
}
