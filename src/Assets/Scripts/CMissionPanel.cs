using UnityEngine;

public class CMissionPanel : MonoBehaviour {

	public CPlayManager _PlayManager;

	//바람 애니메이션이 끝나면 첫 표창 생성 (튜토리얼 포함)
	public void ShowWindAni()
	{
		_PlayManager.MakePlayer();
	}

}
