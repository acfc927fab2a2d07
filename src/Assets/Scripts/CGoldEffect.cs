/*
 * Deactivates its own GameObject when GoldEffect is called; nothing here reactivates it.
 */
using UnityEngine;

public class CGoldEffect : MonoBehaviour
{
    public void GoldEffect()
    {
        this.gameObject.SetActive(false);

    }
}
