using UnityEngine;
using UnityEngine.UI;
public class CChallengeErrorinfo : MonoBehaviour {
    /*
    버튼 클릭 ( OK버튼 )시 에러 팝업창을 비활성화 시킨다.    
    입력필드를 비운다.
    */

    public InputField _NameInputFiled;

    public void ErrorInfoOff()
    {
        // Clears the name before hiding so the next attempt starts with an empty field.
        _NameInputFiled.text = string.Empty;
        gameObject.SetActive(false);
    }
}
