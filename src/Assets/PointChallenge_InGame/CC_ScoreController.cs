/*
 * Tracks score during a challenge. Each AddScore call adds 100 to both MyScore and CurrentScore.
 * When CurrentScore reaches ClearScore, which UpdateScore sets, CurrentScore resets, the data
 * manager's Step advances, CheckStep runs, and every object tagged "gabage" is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
public class CC_ScoreController : MonoBehaviour
{
    public int CurrentScore;
    public int ClearScore;
    public int MyScore;
    public int MyGold;
	public CC_DataManager _DataManager;
    public Text _ScoreText;

    public void UpdateScore(int _ClearScore)
    {
        print("스코어 점수 증가");
        ClearScore = _ClearScore;
    }
    //스테이지 나가면 넘어야하는 점수 이벤트
    public void AddScore(int TargetScore)
    {
        CurrentScore += 100;
        MyScore += 100;

        // For example, with ClearScore 300 the third hit starts the next step and the fourth
        // begins counting again from 100.
        if (CurrentScore >= ClearScore)
        {
            CurrentScore = 0;
            _DataManager.Step++;
            print("현재 스텝 : " + _DataManager.Step);
			_DataManager.CheckStep();  
            //이전 타겟들을 모두 지워준다.
            GameObject[] All = GameObject.FindGameObjectsWithTag("gabage"); //지워질 대상들

            foreach(GameObject ob in All)
            {
                Destroy(ob);
            }
        }

        _ScoreText.text = MyScore.ToString();
    }
}
