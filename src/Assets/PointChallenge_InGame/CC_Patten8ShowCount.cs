/*
 * Holds a numbered target's label and highlight. ShowCount sets the number and
 * FocusingPatten8Color turns sprite and text white.
 */
using UnityEngine;
using UnityEngine.UI;

public class CC_Patten8ShowCount : MonoBehaviour {

    public int Count;
    public Text _CountText;
    public SpriteRenderer _Patten8SpriteRender;
    public Text _Patten8Text;
    public CC_Target _Target;

    public void FocusingPatten8Color()
    {
        _Patten8SpriteRender.color = new Color(1, 1, 1, 1);
        _Patten8Text.color = new Color(1, 1, 1, 1);
    }
    public void ShowCount(int index)
    {
        Count = index;
        _CountText.text = Count.ToString();
    }
	
}
