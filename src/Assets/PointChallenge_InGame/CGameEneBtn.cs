/*
 * Quit confirmation buttons: yes quits the application and no hides this dialog.
 */
using UnityEngine;

public class CGameEneBtn : MonoBehaviour
{


    public void ClickToYesBtn() { Application.Quit(); }
    public void ClickToNoBtn() { gameObject.SetActive(false); }
}
