/*
 * Pauses drag input by clearing _IsPlay, shows both tutorial overlays and the drag panel, then has
 * CLoadInfo load its info.
 */
using UnityEngine;

public class CShowTutorialDrag : MonoBehaviour
{
    public GameObject _Tutorial1;
    public GameObject _Tutorial2;
    public GameObject _DragPanel;

    public CLoadInfo _LoadInfo;

    public CTouchAndDrag _TouchAndDrag;

    public void ShowTutorialIcon()
    {
        _TouchAndDrag._IsPlay = false;

        _Tutorial1.SetActive(true);
        _Tutorial2.SetActive(true);
        _DragPanel.SetActive(true);

        _LoadInfo.LoadInfo();
    }
}
