using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns a press-and-release drag into a snapped launch angle and sends the player along it.
/// _IsPlay true means drags are ignored.
/// </summary>
public class CTouchAndDrag : MonoBehaviour {

	//참조 스크립트
	public CPlayerMove _PlayerMove;
	public CChanceCount _ChanceCountManager;
	public CWindManager _WindManager;

	//오브젝트
	public GameObject _PlayerMohterobject;

	//터치 오브젝트
	public GameObject _Touch1;
	public GameObject _Touch2;

	//플레이어 오브젝트
	public GameObject _Player;

	public GameObject _GameClearPanel;

	//플레이어 생성 위치
	public Transform _PlayerGenSpot;

	//변수
	public bool _IsPlay;

	//마우스 입력 처리를 위한 변수
	private Vector2 _InputStartPos;
	private Vector2 _InputEndPos;

	//바람 정도를 위한 변수
	public int _WindLevel;

	//타켓 사이에 간격
	public float _TargetInterval;

	//플레이어 리젠
	public void PlayerRegen()
	{
		_ChanceCountManager.GameStart ();
		//스폰위치에 플레이어 생성 시키기
		GameObject playerOjb = Instantiate (_Player, _PlayerGenSpot.position, Quaternion.identity);
		// Each regen points _PlayerMove at the new instance, so later drags move the spawned
		// player.
		_PlayerMove = playerOjb.GetComponentInChildren<CPlayerMove> ();
	}


	// Use this for initialization
	void Start () {

		_IsPlay = true; //터치 가능 상태 true;
		_WindLevel = _WindManager._WindLevel; //바람 정도 받아오기.
	}
	
	public void TouchBtnOn()
	{
		// False opens input again. It goes back to true only after an accepted drag.
		_IsPlay = false;
		_Touch1.SetActive (true);
		_Touch2.SetActive (true);
	}

	public void GameStart()
	{
		_WindLevel = _WindManager._WindLevel; //바람 정도 받아오기.
	}

	public void ShowGameClearPanel()
	{
		_GameClearPanel.SetActive (true);
	}

	//마우스 버튼이 눌리는 순간 시작 포지션을 캐치
	public void TouchStartCheck()
	{
		if (_IsPlay) 
		{
			return;
		}
		//마우스 버튼이 눌리는 화면에서 터치 시작 위치를 캐치!
		_InputStartPos =Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}

	//마우스 버튼이 때어 지는 순간 끝 포지션을 캐치
	public void TouchEndCheck()
	{
		if (_IsPlay) 
		{
			return;
		}
		//터치 끝 위치를 캐치!
		_InputEndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		//계산식을 이용해서 각도를 알아내기~!
		CalculatedAngle ();


	}


	//터치에 대한 각도는 알아내기 위한  처리
	private void CalculatedAngle()
	{

		Vector2 PlayerPos = new Vector2 (0, 1);
		Vector2 input = (_InputEndPos - _InputStartPos).normalized;  //각도에 대한 값을 정규화 시켜준다.
		Vector2 inputCheck = _InputEndPos - _InputStartPos;


		// Drags under 0.3 world units on both axes are dropped. Input stays open for another try.
		if (Mathf.Abs (inputCheck.x) < 0.3f && Mathf.Abs (inputCheck.y) < 0.3f) 
		{
			return;
		}

		//부동 소수점형 변수에다 각도를 구한다. PlayerPos 와 InputVec.normalized 
		float angle = Vector2.Angle (PlayerPos, input);    // PlayerPos 와 input 의 각도를 구한다. (0 ~ 180도)
		// Vector2.Angle is unsigned (0 to 180), so a leftward drag is made negative. This gives
		// -180 to 180, measured from straight up.
		if (input.x < 0) 
		{
			angle = angle * -1;
		}
		int check = CalculatAverageAngle (angle);

		// 555 marks a drag outside -135 to 135 degrees. It is rejected and the touch buttons stay
		// on.
		if (check == 555) 
		{
			return;
		}

		_Touch1.SetActive (false);
		_Touch2.SetActive (false);
		_IsPlay = true;
		_WindLevel = _WindManager._WindLevel; //바람 정도 받아오기.
		CalculatePlayerDestinationPos (CalculatAverageAngle(angle),_WindLevel); // angle값을 넘겨 주어 목적지 계산을 구한다.
	}

	//들어온 각도에 따른 정해진 각도 값으로 반환
	private int CalculatAverageAngle(float angle)
	{
		// Snaps to 15-degree steps toward zero, with -15 to 15 becoming 0, so results run from
		// -120 to 120. Example: 37.4 gives 30 and -37.4 gives -30.
		int result = 0;

		if (-135f <=angle && angle < -120f) 
		{
			angle = -120f;
		} 
		else if (-120f <=angle && angle < -105f) 
		{
			angle = -105f;
		} 
		else if (-105f <=angle && angle < -90f) 
		{
			angle = -90f;
		} 
		else if (-90 <=angle && angle < -75f) 
		{
			angle = -75f;
		} 
		else if (-75f <=angle && angle < -60f) 
		{
			angle = -60f;
		} 
		else if (-60f <=angle && angle < -45f) 
		{
			angle = -45f;
		} 
		else if (-45f <=angle && angle < -30f) 
		{
			angle = -30f;
		} 
		else if (-30f <=angle && angle < -15f) 
		{
			angle = -15f;
		} 
		else if (-15f <=angle && angle < 15f) 
		{
			angle = 0f;
		} 
		else if (15 <=angle && angle < 30f) 
		{
			angle = 15f;
		} 
		else if (30f <=angle && angle < 45f) 
		{
			angle = 30f;
		} 
		else if (45f <=angle && angle < 60f) 
		{
			angle = 45f;
		} 
		else if (60f <=angle && angle < 75f) 
		{
			angle = 60f;
		} 
		else if (75f <=angle && angle < 90f) 
		{
			angle = 75f;
		} 
		else if (90 <=angle && angle < 105f) 
		{
			angle = 90f;
		} 
		else if (105f <=angle && angle < 120f) 
		{
			angle = 105f;
		} 
		else if (120f <=angle && angle < 135f) 
		{
			angle = 120f;
		} 
		else 
		{
			angle = 555f;
		}

		result = (int)angle;

		return result;
	}

	//각도에 대한 목적지를 구하는 처리
	private void CalculatePlayerDestinationPos(int angle,int WindLevel)
	{
		//각도에 대한 처리를 통해서 m_TargetInterval 간격을 통한 목적지 위치 계산처리!
		float destinationPos = (angle / 15  + WindLevel)* _TargetInterval;

		//회전에 대한 계산
		Vector2 PlayerPos = new Vector2(0,1); //플레이어 위치

		float sVal = Mathf.Sin(angle * Mathf.Deg2Rad);
		float cVal = Mathf.Cos(angle * Mathf.Deg2Rad);

		float oX = PlayerPos.x;
		float oY = PlayerPos.y;

		// Rotating (0,1) gives (sin a, cos a). For example, 30 degrees yields about (0.5, 0.87),
		// tilted toward +x.
		PlayerPos.x = cVal * oX + sVal * oY;
		PlayerPos.y = sVal * oX + cVal * oY;

		//회전된 값을 이용해서 목적지 벡터 계산
		Vector2 inputDirection = new Vector2(PlayerPos.x,PlayerPos.y);
		// destinationPos is (angle/15 + wind) steps of _TargetInterval. Angle is a multiple of 15,
		// so 45 with wind -2 gives (3 - 2) = 1 interval.
		_PlayerMove.PlayerAffectedMove (inputDirection, WindLevel, destinationPos, angle, 0);

		_ChanceCountManager.ChanceTextUpdate ();
	}
}
