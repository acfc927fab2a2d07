/*
 * On stage 2, MakePlayer plays the WindAni clip on the first call and hands later calls to the
 * mission panel; on other stages it always hands them over. The other two methods pause and resume
 * time.
 */
using UnityEngine;

public class CWindAni : MonoBehaviour {

	public CMissionPanel _MissioPanel;
	int Count;
	public void MakePlayer()
	{
		if (GameObject.Find ("StageLoadInfoManager").GetComponent<CStageLoadInfoManager> ().StageNum == 2) 
		{
			Count++;
			if(Count >=2)
			{
				_MissioPanel.ShowWindAni();
				return;
			}
			GetComponent<Animator> ().Play ("WindAni");
			return;
		}
		_MissioPanel.ShowWindAni();

	}

	public void StopTime()
	{
		Time.timeScale = 0;
	}

	public void StartTime()
	{
		Time.timeScale = 1;
	}

}
