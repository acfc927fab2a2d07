/*
 * Debug scene helper: forces 720x1280 fullscreen, W loads _play, and a single typed digit from 1
 * to 8 activates the matching Pattens entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CTestManager : MonoBehaviour
{
    public GameObject[] Pattens;

    void Awake()
    {
        Screen.SetResolution(720, 1280, true);
    }

    public void ReLoadScene()
    {
        SceneManager.LoadScene("_loby");
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.W))
            SceneManager.LoadScene("_play");

        if (Input.inputString != null && Input.inputString != string.Empty)
        {
            // Several characters typed in one frame fail these checks, and key 8 needs at least
            // eight Pattens entries.
            if (Input.inputString == "1" || Input.inputString == "2" || Input.inputString == "3" || Input.inputString == "4" || Input.inputString == "5" || Input.inputString == "6" || Input.inputString == "7" || Input.inputString == "8")
            {
                Pattens[int.Parse(Input.inputString) - 1].SetActive(true);
            }
        }
    }
}
