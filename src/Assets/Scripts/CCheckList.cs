/// <summary>
/// 씬이 바뀌어도 유지되는 체크 리스트
/// </summary>
public static class CCheckList {

	public static bool _IsList;				//목록(레벨 선택)으로 돌아가는 중
	public static bool _IsChallenge;		//챌린지로 돌아가는 중
	public static bool _IsEnd;				//스토리 게임이 끝나고 돌아가는 중
	public static bool _IsChallengePopUp;	//챌린지 팝업에서 돌아가는 중
	public static bool _IsSoundoff;			//사운드 끄기

}
