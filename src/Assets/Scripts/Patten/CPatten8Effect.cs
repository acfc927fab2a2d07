/*
 * Handles a hit on a numbered target. If its label equals the next expected Count, Count advances,
 * this target stops scoring and is greyed, and the next label is prepared.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPatten8Effect : MonoBehaviour
{

    public CTarget _Target;
    public SpriteRenderer _SpriteRender;
    public CPatten8 _Patten8;
    public Text _Patten8CountText;

    public void Patten8Effects()
    {

        int CurrentCount = int.Parse(_Patten8CountText.text);

        if (_Patten8.Count == CurrentCount)
        {
            _Patten8.Count++;
            _Target.TargetScore = 0;
            if (_Patten8.name == "Patten8")
                _SpriteRender.color = new Vector4(0.588f, 0.588f, 0.588f, 1);
            _Patten8CountText.color = new Vector4(0.588f, 0.588f, 0.588f, 1);

            if (GetComponent<SpriteRenderer>() != null)
            {
                SendMessage("Patten18Effect", SendMessageOptions.DontRequireReceiver);
                GetComponent<SpriteRenderer>().color = new Vector4(0.255f, 0.255f, 0.255f, 1);
            }
            
        }
        // Patten8index holds N, so the next target is prepared until Count passes N: with N = 3,
        // hitting 3 makes Count 4 and stops. An out-of-order hit leaves Count unchanged and only
        // reapplies score to the still-expected target.
        if (_Patten8.Patten8index != _Patten8.Count - 1)
            _Patten8.Patten8AddTargetScore(_Patten8.Count);
    }
}
