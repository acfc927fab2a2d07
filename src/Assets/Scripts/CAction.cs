/*
 * Activates the assigned _TargetImage when PattenAction is called; Start does nothing.
 */
using UnityEngine;

public class CAction : MonoBehaviour
{
    public GameObject _TargetImage;

    void Start()
    {
        
    }

    public void PattenAction()
    {
        _TargetImage.SetActive(true);
    }
}
