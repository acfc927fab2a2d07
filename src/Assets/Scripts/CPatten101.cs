/*
 * Drives a brachiosaurus animator, which plays Type2_1 one second after start.
 * Patten101_ShowTarget plays TyeLi and shows the head target for four seconds, then hides it and
 * plays Type2_2. Patten101_ShowTarget2 plays Neck and returns to Type2_1 after two seconds.
 */
using UnityEngine;
using System.Collections;

public class CPatten101 : MonoBehaviour
{

    public GameObject _HeadTarget;
    public Animator _BarachiosaurusAni;
	// Use this for initialization
	void Start ()
    {
        Invoke("StartBrachiosaurusAni", 1.0f);
	}
    void StartBrachiosaurusAni()
    {
        _BarachiosaurusAni.Play("Brachiosaurus_Type2_1");
    }

    public void Patten101_ShowTarget()
    {
        StartCoroutine(Patten101_ShowTargetCoroutine());
    }

    /// <summary>
    /// A second call within the four seconds starts another coroutine, while the earlier one still
    /// hides the target on its own schedule.
    /// </summary>
    IEnumerator Patten101_ShowTargetCoroutine()
    {
        _BarachiosaurusAni.Play("Brachiosaurus_TyeLi");
        _HeadTarget.SetActive(true);
        yield return new WaitForSeconds(4.0f);
        _HeadTarget.SetActive(false);
        _BarachiosaurusAni.Play("Brachiosaurus_Type2_2");
       
    }

    public void Patten101_ShowTarget2()
    {
        _BarachiosaurusAni.Play("Brachiosaurus_Neck");
        StartCoroutine(Patten101_ShowTargetCoroutine2());

    }

    /// <summary>
    /// The Neck state is played by the caller, so this coroutine only handles the return to
    /// Type2_1.
    /// </summary>
    IEnumerator Patten101_ShowTargetCoroutine2()
    {
        yield return new WaitForSeconds(2.0f);
        _BarachiosaurusAni.Play("Brachiosaurus_Type2_1");

    }
}
