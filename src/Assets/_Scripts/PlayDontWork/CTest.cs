/*
 * Test destination trigger: each player hit adds targetSCore to a static Score shown out of 3000,
 * spawns a score popup and an impact effect, and hides the drag panel. Below 3000 the player is
 * respawned through CTouchAndDrag after one second; at 3000 the clear panel follows after one
 * second.
 */
using UnityEngine;
using UnityEngine.UI;

public class CTest : MonoBehaviour
{
    public GameObject _DestinationEffect;
    public Animator _DestinationAni;

    CCameraShaking _CameraShaking;
    CTouchAndDrag _TouchAndDrag;

    CChanceCount _ChanceCount;

    public GameObject _ScoreEffect;

    public int targetSCore;

    public Text _ScoreText;

    /// <summary>
    /// Static, so all instances share one total, and each instance's Start resets it to 0.
    /// </summary>
    public static int Score = 0;

    void Start()
    {
        Score = 0;
        PlayerPrefs.SetInt("SCORE", 0);
        _ChanceCount = GameObject.Find("DragPanel").GetComponent<CChanceCount>();
        _CameraShaking = Camera.main.GetComponent<CCameraShaking>();
        _TouchAndDrag = GameObject.Find("GamePlayPanel").GetComponentInChildren<CTouchAndDrag>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Player"))
        {
        
            // Scoring runs before the null check below, so the hit counts even when the drag panel
            // is not found.
            ScoreUpdateAndCheck();

            col.GetComponent<CPlayerMove>().StopAllCoroutines();

            // GetComponentInChildren skips inactive objects, so this returns null while an earlier
            // hit has the panel hidden.
            _TouchAndDrag = GameObject.Find("GamePlayPanel").GetComponentInChildren<CTouchAndDrag>();

            if(_TouchAndDrag == null)
            {
                return;
            }

            _CameraShaking.Shake();

            col.GetComponent<CDestinationMoveTargetCheck>().CheckMoveTarget();

            GameObject ScoreClone = Instantiate(_ScoreEffect, col.transform.position, Quaternion.identity);

            ScoreClone.GetComponent<CScoreEffect>().ShowScoreText(targetSCore);

            GameObject go = Instantiate(_DestinationEffect, col.transform.position, Quaternion.identity);

            col.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            col.GetComponent<Animator>().enabled = false;

            _DestinationAni.GetComponent<Animator>().Play("ImPact");

            _TouchAndDrag.gameObject.SetActive(false);

            Destroy(go, 0.2f); 
        }
    }

    public void ScoreUpdateAndCheck()
    {
        Score += targetSCore;

        _ScoreText.text = Score + "/" + 3000;
        
        // With a targetSCore of 500, the sixth hit reaches 3000; any overshoot is clamped to 3000.
        if (Score >= 3000)
        {
            Score = 3000;
            _ScoreText.text = Score + "/" + 3000;

            ShowClearPanel();
        }
        else
        {
            Invoke("PlayerRegen", 1f);
        }
    }

    public void PlayerOuttoBackGround()
    {
        Invoke("PlayerRegen", 1f);
    }

    public void PlayerRegen()
    {
        // Uses the cached reference, because GetComponentInChildren cannot find the panel while it
        // is hidden.
        _TouchAndDrag.gameObject.SetActive(true);
     
        _TouchAndDrag.PlayerRegen();

        _TouchAndDrag.TouchBtnOn();
    }

    void ShowClearPanel()
    {
        Invoke("ShowClearPanel2", 1f);
    }

    void ShowClearPanel2()
    {
        _TouchAndDrag.ShowGameClearPanel();
    }

    
}
