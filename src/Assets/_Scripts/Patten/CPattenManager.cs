/*
 * Activates the pattern whose index is stored in PlayerPrefs under "type", using index 0 when the
 * key is missing.
 */
using UnityEngine;

public class CPattenManager : MonoBehaviour
{
    public GameObject[] Pattens;

    public void ShowPatten()
    {
        int _num = PlayerPrefs.GetInt("type");
        Pattens[_num].SetActive(true);
    }
}
