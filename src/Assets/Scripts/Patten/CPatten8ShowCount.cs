/*
 * Holds a numbered target's label and display. ShowCount writes the label into _CountText, and
 * FocusingPatten8Color sets both sprites and the label text to opaque white to mark the next
 * target to hit.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPatten8ShowCount : MonoBehaviour
{

    public int Count;
    public Text _CountText;

    public SpriteRenderer _Patten8SpriteRender;
    public SpriteRenderer _Patten8TargetSpriteRender;
    public Text _Patten8Text;

    public CTarget _Target;

    public void FocusingPatten8Color()
    {
        _Patten8SpriteRender.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
        _Patten8TargetSpriteRender.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
        _Patten8Text.color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
    }
    public void ShowCount(int index)
    {
        Count = index;
        _CountText.text = Count.ToString();
    }
}
