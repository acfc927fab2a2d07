/*
 * Shows a target's sequence number in its text and can return the target and its number to full
 * opaque white.
 */
using UnityEngine;
using UnityEngine.UI;

public class CPatten28ShowCount : MonoBehaviour {
    public int Count;
    public Text _CountText;
    public SpriteRenderer _Patten28TargetSpriteRender;
    public CTarget _Target;

    public void FocusingPatten8Color() {
        _Patten28TargetSpriteRender.color = new Vector4(1f, 1f, 1f, 1f);
        _CountText.color = new Vector4(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// The index is kept in Count so the shown text and the stored number stay equal.
    /// </summary>
    public void ShowCount(int index) {
        Count = index;
        _CountText.text = Count.ToString();

    }
}
