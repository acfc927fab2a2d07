/*
 * On a hit, hides the first target, swaps in the second head sprite, activates the second stage,
 * and shows a warning for one second. ReSetTarget restores the first target and the original head
 * sprite, and hides the second stage.
 */
using UnityEngine;

public class CPatten102_1Effect : MonoBehaviour
{
    public GameObject _Patten102_1Target;
    public SpriteRenderer _Patten102HeadRender;
    public Sprite _Patten102OriginSprite;
    public Sprite _Patten102HeadSprite;
    public GameObject _Patten102_2;
    public GameObject _Warring;

    public void PattenEffect(GameObject col)
    {
        _Patten102_1Target.SetActive(false);
        _Patten102HeadRender.sprite = _Patten102HeadSprite;
        _Patten102_2.SetActive(true);
        _Warring.SetActive(true);
        Destroy(col.gameObject);

        // The warning hides one second after each hit, and Invoke finds offWarring by name.
        Invoke("offWarring", 1f);
    }

    void offWarring()
    {
        _Warring.SetActive(false);
    }

    public void ReSetTarget()
    {
        _Patten102_1Target.SetActive(true);
        _Patten102HeadRender.sprite = _Patten102OriginSprite;
        _Patten102_2.SetActive(false);

    }
}
