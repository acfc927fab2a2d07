/*
 * Runs the launch step of a stage. A player is spawned at a fixed point with a tutorial chosen by
 * stage number and, in stage 2, by wind strength. The user then drags on screen, and the drag
 * direction is snapped to a 15-degree step and passed, with the wind level and pattern type, to
 * the spawned CPlayerMove. PlayerTouchStart must run before PlayerTouchEnd so the start point is
 * set. After a successful launch both _IsPlay and _IsStart are set, which blocks further drags; a
 * new spawn clears only _IsStart.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CPlayManager : MonoBehaviour
{
    public CWindController _WindConTroller;  //바람의 방향과 세기를 가지고 있는 스크립트
    public CPattenController _PattenConTroller; //플레이어가 공중에서 조작하는 방식의 종류 (bar,width등)
    public CLimitController _LimitController; //제한 매수를 가지고 있는 스크립트
    public float _TargetInterval; //플레이어 비행 점수 계산의 기준이 되는 간격

    public bool _IsPlay; //플레이 되는 동안은 true, 끝나면 false
    /// <summary>
    /// Set together with _IsPlay after a launch and cleared by each new spawn; while true,
    /// PlayerTouchEnd ignores releases.
    /// </summary>
    public bool _IsStart;

    //생성 위치,생성될 프리팹,플레이어의 속도와 방향을 계산하는 클래스
    public Transform _PlayerGenPos;
    public GameObject _PlayerPrefab;
    /// <summary>
    /// Cached from the most recent spawn; stays null until the first spawn, and
    /// CalculatePlayerDestinationPos drops the launch while it is null.
    /// </summary>
    private CPlayerMove _PlayerMove;

    //입력 시작,끝 지점
    private Vector2 _InputStartPos;
    private Vector2 _InputEndPos;

    //스테이지 별 플레이어 튜토리얼
    public GameObject _Level1Tutorial;
    public GameObject _Level2Tutorial;
    public GameObject _Level2Turoial2;
    public GameObject _Level2Turoial3;
    public GameObject _Level2Turoial4;

    private void Update()
    {              
        // Pressing Q resets both flags and the time scale, sets the limit to 1200 and spawns
        // immediately, skipping the delayed path.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            _IsStart = false;
            _IsPlay = false;
            Time.timeScale = 1f;
            _LimitController.LimitNum = 1200;
            MakePlayerPrefabs2();
        }            
    }

    /// <summary>
    /// 튜토리얼을 보여주고 플레이어를 생성
    /// </summary>
    public void MakePlayer()
    {
        //튜토리얼 애니메이션 보여주기
        if (GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>().StageNum == 1)
        {
            _Level1Tutorial.SetActive(true);
        }
        else if(GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>().StageNum == 2)
        {
            if (Mathf.Abs(_WindConTroller.WindLevel) == 1)
            {
                _Level2Tutorial.SetActive(true);
            }
            else if(Mathf.Abs(_WindConTroller.WindLevel) == 2)
            {
                _Level2Turoial2.SetActive(true);
            }
            else if (Mathf.Abs(_WindConTroller.WindLevel) == 3)
            {
                _Level2Turoial3.SetActive(true);
            }
            else if (Mathf.Abs(_WindConTroller.WindLevel) == 4)
            {
                _Level2Turoial4.SetActive(true);
            }
        }

        //입력 방식이 bar,swing이 아닌 경우에는 바로 플레이어 생성
        if (_PattenConTroller != null && _PattenConTroller.TypeNum != 8 && _PattenConTroller.TypeNum != 21)
        {
            MakePlayerPrefabs2();
        }        
    }

    /// <summary>
    /// 입력 시작 지점
    /// </summary>
    public void PlayerTouchStart()
    { 
        if (_IsPlay)
        {
            return;
        }
        
        _InputStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    /// <summary>
    /// 입력 끝 지점
    /// </summary>

    public void PlayerTouchEnd()
    { 
        if (_IsPlay)
        {
            return;
        }
        // A release between a launch and the next spawn does nothing.
        if (_IsStart)
        {
            return;
        }

        //튜토리얼 : 플레이어가 입력 시작되면 튜토리얼 종료
        _Level1Tutorial.GetComponent<Animator>().SetTrigger("Play_Exit");
        _Level1Tutorial.GetComponent<Animator>().Rebind();
        _Level1Tutorial.SetActive(false);

        _Level2Tutorial.GetComponent<Animator>().SetTrigger("Play_Exit");
        _Level2Tutorial.GetComponent<Animator>().Rebind();
        _Level2Tutorial.SetActive(false);

        _Level2Turoial2.SetActive(false);
        _Level2Turoial3.SetActive(false);
        _Level2Turoial4.SetActive(false);

        //입력 끝 지점 
        _InputEndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        //각도 계산
        CalCulateAngle();
    }

    /// <summary>
    /// 플레이어 생성 준비
    /// </summary>
    public void MakePlayerPrefabs()
    {
        //스테이지 2는 플레이어 튜토리얼 보여주기 위해서 조금 더 대기하기
        if(GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>().StageNum == 2)
        {
            // Invoke finds the method by its name string, so renaming MakePlayerPrefabs2 breaks
            // this without a compile error. Stage 2 waits 2.5 seconds instead of 1 to leave time
            // for its tutorial.
            Invoke("MakePlayerPrefabs2", 2.5f);
        }
        else
        {
            Invoke("MakePlayerPrefabs2", 1.0f);
        }     
    }

    /// <summary>
    /// 플레이어 생성
    /// </summary>
    private void MakePlayerPrefabs2()
    {
        // Once the limit reaches zero nothing spawns and _IsStart keeps its value, so releases
        // stay blocked.
        if (_LimitController.LimitNum <= 0)
        {
            return;
        }
       
        _IsStart = false;
        //게임 시작 애니메이션 끝나면(카운트 다운) 플레이어 생성
        GameObject prefabs = Instantiate(_PlayerPrefab, _PlayerGenPos.position, Quaternion.identity);
        _PlayerMove = prefabs.GetComponentInChildren<CPlayerMove>();

        //튜토리얼
        if (GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>().StageNum == 1)
        {
            _Level1Tutorial.SetActive(true);
        }
        else if (GameObject.Find("StageLoadInfoManager").GetComponent<CStageLoadInfoManager>().StageNum == 2)
        {
            if (Mathf.Abs(_WindConTroller.WindLevel) == 1)
            {
                _Level2Tutorial.SetActive(true);
            }
            else if (Mathf.Abs(_WindConTroller.WindLevel) == 2)
            {
                _Level2Turoial2.SetActive(true);
            }
            else if (Mathf.Abs(_WindConTroller.WindLevel) == 3)
            {
                _Level2Turoial3.SetActive(true);
            }
            else if (Mathf.Abs(_WindConTroller.WindLevel) == 4)
            {
                _Level2Turoial4.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 각도 계산 및 보정
    /// </summary>
    private void CalCulateAngle()
    {
        //길이가 너무 짧은 경우 예외 처리(진행하지 않음)        
        if (Mathf.Abs((_InputEndPos - _InputStartPos).x) < 0.8f && Mathf.Abs((_InputEndPos - _InputStartPos).y) < 0.8f)
        {
            return;
        }        

        Vector2 initialPos = new Vector2(0, 1);

        //Start지점 에서 방향벡터로 계산
        Vector2 currentPos = (_InputEndPos - _InputStartPos).normalized;

        //벡터의 각도 구함
        float angle = Vector2.Angle(initialPos, currentPos);

        //x값 계산
        if (currentPos.x < 0)
        {
            angle = -angle;
        }

        //각도 보간
       if(CalculatAverageAngle(angle) == 555)
        {
            Debug.Log("범위초과");
            return;
        }

        CalculatePlayerDestinationPos(CalculatAverageAngle(angle));
    }


    /// <summary>
    /// 목표 위치 보정 
    /// </summary>
    private void CalculatePlayerDestinationPos(int angle)
    {
        // angle is an int, so angle / 15 is whole-number division giving the step index: 45 gives
        // 3, and a wind level of -1 makes it 2.
        float destinationPos = (angle / 15) + _WindConTroller.WindLevel;

        //매트릭스 계산으로 인한 회전
        Vector2 newPos = new Vector2(0, 1);
        float _sinAngle = Mathf.Sin(angle * Mathf.Deg2Rad);
        float _cosAngle = Mathf.Cos(angle * Mathf.Deg2Rad);
        float oldX = newPos.x;
        float oldY = newPos.y;
        // Rotating (0, 1) this way reduces to (sin angle, cos angle): 90 gives (1, 0) and -45
        // gives about (-0.71, 0.71), so positive angles point right, as in CalCulateAngle.
        newPos.x = _cosAngle * oldX + _sinAngle * oldY;
        newPos.y = _sinAngle * oldX + _cosAngle * oldY;

        //플레이어에게 전달
        Vector2 inputDirection = new Vector2(newPos.x, newPos.y);
        
        // With no spawned player the drag is dropped before the sound and flags, so input stays
        // open.
        if(_PlayerMove == null)
        {
            return;
        }
      
        //플레이어에게 방향과 보정된 위치 전달
        _PlayerMove.PlayerAffectedMove(inputDirection, _WindConTroller.WindLevel, destinationPos, angle, _PattenConTroller.TypeNum);

        GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect2();
        // Within this class only the Q key handler clears _IsPlay again.
        _IsPlay = true;
        _IsStart = true;
    }

    /// <summary>
    /// Maps a pattern type to a spacing: 3 gives 1.8; 5, 6, 8 and 9 give 1.1; 7 gives 0.6; any
    /// other gives 1.
    /// </summary>
    private float CalCulateTargetInterVal(int Type)
    {
        float _interval = 0;

        if (Type == 3)
        {
            _interval = 1.8f;
        }
        else if(Type == 5 || Type == 6 || Type == 8 || Type == 9)
        {
            _interval = 1.1f;
        }
        else if(Type == 7)
        {
            _interval = 0.6f;
        }
        else
        {
            _interval = 1f;
        }

        return _interval;
    }

    /// <summary>
    /// Snaps to a 15-degree step from -105 to 105 using hand-set bucket edges that are not always
    /// midway: 40 becomes 30, 50 becomes 45, -100 becomes -105. The lower edge -110 is inclusive
    /// and the upper 110 exclusive, so exactly 110 returns 555.
    /// </summary>
    private int CalculatAverageAngle(float angle)
    {
        int returnAngle = 0;

        if (-110 <= angle && angle < -99)
        {
            angle = -105;
        }
        else if (-99 <= angle && angle < -87)
        {
            angle = -90;
        }
        else if (-87 <= angle && angle < -75)
        {
            angle = -75;
        }
        else if (-75 <= angle && angle < -61)
        {
            angle = -60;
        }
        else if (-61 <= angle && angle < -46)
        {
            angle = -45;
        }
        else if (-46 <= angle && angle < -29)
        {
            angle = -30;
        }
        else if (-29 <= angle && angle < -10)
        {
            angle = -15;
        }
        else if (-10 <= angle && angle < 11)
        {
            angle = 0;
        }
        else if (11 <= angle && angle < 29)
        {
            angle = 15;
        }
        else if (29 <= angle && angle < 46)
        {
            angle = 30;
        }
        else if (46 <= angle && angle < 61)
        {
            angle = 45;
        }
        else if (61 <= angle && angle < 75)
        {
            angle = 60;
        }
        else if (75 <= angle && angle < 87)
        {
            angle = 75;
        }
        else if (87 <= angle && angle < 99)
        {
            angle = 90;
        }
        else if (99 <= angle && angle < 110)
        {
            angle = 105;
        }
        else
        {
            angle = 555;
        }

        returnAngle = (int)angle;
        
        return returnAngle;
    }
}
