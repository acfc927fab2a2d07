using UnityEngine;
using UnityEngine.UI;

public class CChanceCount : MonoBehaviour {

	//남은 기회
	public int ChanceCount = 10;
	public Text _ChanceText;

	//플레이어 리젠시 남은 기회 보여주기
	public void GameStart()
	{
		_ChanceText.text = "X" + ChanceCount.ToString ();
	}

	//표창을 던지면 기회 감소
	public void ChanceTextUpdate()
	{
		ChanceCount--;
		_ChanceText.text = "X" + ChanceCount.ToString ();
	}
}
