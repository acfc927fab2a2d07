/*
 * Destroys the given player object half a second after PattenEffect is sent.
 */
using UnityEngine;

public class CC_Patten10Effect : MonoBehaviour {

    public void PattenEffect(GameObject Player)
    {
        Destroy(Player, 0.5f);
    }
}
