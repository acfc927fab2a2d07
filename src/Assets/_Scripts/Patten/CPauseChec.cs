/*
 * Hides _LobyPanel on Start when the static CCheckList._IsList is set, which
 * CPauseManager.ToLobyBtn does before loading _loby.
 */
using UnityEngine;

public class CPauseChec : MonoBehaviour
{
    public bool _IsList;
    public GameObject _LobyPanel;
	// Use this for initialization
	void Start ()
    {
        CheckIsList();
    }

    public void CheckIsList()
    {
        if(CCheckList._IsList)
        {
            _LobyPanel.SetActive(false);
        }
    }
}
