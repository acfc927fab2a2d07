/*
 * Closing the level-2 tutorial panel starts WindAni on the WindImage object and hides the panel.
 * Level2TutorialAni2 re-enables the panel's Animator and plays its state "2".
 */
using UnityEngine;

public class CLevel2TutorialPanel : MonoBehaviour
{
    public GameObject _Level2TutorailHand;

    public void CheckTutorialPaneloff()
    {
        GameObject.Find("WindImage").GetComponent<Animator>().Play("WindAni");
        gameObject.SetActive(false);
    }

    public void Level2TutorialAni2()
    {
        GetComponent<Animator>().enabled = true;
        GetComponent<Animator>().Play("2");
    }
}
