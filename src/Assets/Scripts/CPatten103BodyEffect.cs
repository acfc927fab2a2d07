/*
 * Forwards a body hit to CPatten103Effect only while it is in its attack state, where that call
 * takes the failure path.
 */
using UnityEngine;

public class CPatten103BodyEffect : MonoBehaviour
{
    public CPatten103Effect _Patten103Effect;

    public void PattenEffect(GameObject col)
    {
        Debug.Log("BodyShot");
        if (_Patten103Effect._IsAttack == true)
        {
            _Patten103Effect.PattenEffect(col);
        }
    }
  
}
