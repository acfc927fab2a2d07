using UnityEngine;

public class CC_ClearReWard : MonoBehaviour {

    //표창을 다 쓰면 켜지는 판넬 : 챌린지 종료
    void OnEnable()
    {
        // This runs on every enable, so each activation starts the end sequence again.
        GameObject.Find("ChallengeManager").GetComponent<CC_DataManager>().ShowChallengeEndPanel();
    }
}
