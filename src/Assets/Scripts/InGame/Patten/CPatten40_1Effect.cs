/*
 * Forwards each PattenEffect hit to CPatten40_1's countdown.
 */
using UnityEngine;

public class CPatten40_1Effect : MonoBehaviour {

    public CPatten40_1 _Patten40_1;
    public void PattenEffect(GameObject col) {

        _Patten40_1.Patten40ScoreUpdate();

    }

}
