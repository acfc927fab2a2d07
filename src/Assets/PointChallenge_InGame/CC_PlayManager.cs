/*
 * Turns a drag gesture into a dagger throw. PlayerTouchStart stores the world-space press point
 * and PlayerTouchEnd stores the release point. CalCulateAngle then measures the drag direction
 * against straight up and snaps it to a 15-degree step. CalculatePlayerDestinationPos rotates a
 * direction vector and hands it, with the wind level and a type taken from the data manager, to
 * the current dagger's CPlayerMove. MakePlayerPrefabs2 spawns a fresh dagger and clears _IsStart.
 * A throw sets _IsPlay and _IsStart, so touches are ignored until a new dagger is made.
 */
using UnityEngine;
using UnityEngine.UI;

public class CC_PlayManager : MonoBehaviour
{
    public CC_WindController _WindController; //바람 세기에 대한 정보
    public CC_PattenController _PattenController; //조건에 대한 정보
	public CC_DataManager _DataManager;

    public float _TargetInterval; //캐릭터 날아가는 딜레이
    public bool _IsPlay;
    public bool _IsStart;
    public Transform _PlayerGenPos;
    public GameObject _PlayerPrefab;
    CPlayerMove _PlayerMove;
    private Vector2 _InputStartPos;
    private Vector2 _InputEndPos;
    public Sprite[] _DaggerSprites;
    //-----------------------------------------------StageLevelDesign----------------------------

    public void MakePlayer()
    {
        MakePlayerPrefabs2();
    }
    void Update()
    {
        // The Q key spawns a new dagger right away and clears both flags, which reopens input.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            MakePlayerPrefabs2();
            _IsPlay = false;
            _IsStart = false;
        }
    }
    public void PlayerTouchStart()
    {
        // Presses are ignored while a throw is in flight.
        if (_IsPlay) return;
        _InputStartPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
    public void PlayerTouchEnd()
    {
        if (_IsPlay) return;
        // _IsStart blocks a second throw from the same dagger until MakePlayerPrefabs2 clears it.
        if (_IsStart) return;
        _InputEndPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        CalCulateAngle();
    }

    public void MakePlayerPrefabs()
    {
        // Invoke looks the method up by name, so this string must match MakePlayerPrefabs2.
        Invoke("MakePlayerPrefabs2", 0.5f);
    }
    void MakePlayerPrefabs2()
    {
        _IsStart = false;
        GameObject Player = Instantiate(_PlayerPrefab, _PlayerGenPos.position, Quaternion.identity);
        _PlayerMove = Player.GetComponentInChildren<CPlayerMove>();

        // The sprite index is the saved "RENTAL" preference, 0 when unset, and it must lie inside
        // _DaggerSprites.
        Player.GetComponentInChildren<SpriteRenderer>().sprite = _DaggerSprites[PlayerPrefs.GetInt("RENTAL")];
    }


    private void CalCulateAngle()
    {
        // A drag is treated as a tap and ignored only when it is shorter than 0.8 world units on
        // both axes.
        if (Mathf.Abs(_InputEndPos.x - _InputStartPos.x) < 0.8f)
        {
            if (Mathf.Abs(_InputEndPos.y - _InputStartPos.y) < 0.8f)
            {
                return;
            }
        }

        Vector2 bottom = new Vector2(0, 1);
        Vector2 top = (_InputEndPos - _InputStartPos).normalized;

        float angle = Vector2.Angle(bottom, top);
        // Vector2.Angle is unsigned (0 to 180), so leftward drags are negated; for example, a drag
        // up and to the left at 45 degrees gives -45.
        if (top.x < 0)
            angle *= -1;

        // 555 is the out-of-range marker returned by CalculatAverageAngle, and the same snap is
        // computed again on the next call.
        if (CalculatAverageAngle(angle) == 555)
        {
            print("범위초과");
            return;
        }
        CalculatePlayerDestinationPos(CalculatAverageAngle(angle));
    }
    void CalculatePlayerDestinationPos(int angle)
    {
        // The angle is always a multiple of 15, so the integer division is exact; for example, 45
        // / 15 = 3, and with WindLevel 2 this gives 5.
        float destinationPos = (angle / 15) + _WindController.WindLevel;

        Vector2 bottom = new Vector2(0, 1);
        float sin = Mathf.Sin(angle * Mathf.Deg2Rad);
        float cos = Mathf.Cos(angle * Mathf.Deg2Rad);

        float tx = bottom.x;
        float ty = bottom.y;

        // With tx = 0 and ty = 1 this yields (sin, cos), so 0 points up, 90 points right and -90
        // points left.
        bottom.x = (cos * tx) + (sin * ty);
        bottom.y = (sin * tx) + (cos * ty);

        Vector2 inputDirection = new Vector2(bottom.x, bottom.y);

        // If no dagger has been spawned, nothing moves and both flags stay clear.
        if (_PlayerMove == null)
            return;
        _PlayerMove.PlayerAffectedMove(inputDirection, _WindController.WindLevel,
                                                    destinationPos, angle, _DataManager.CurrentType - 51 + 3);
        GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect2();
        _IsPlay = true;
        _IsStart = true;
    }

    /// <summary>
    /// Maps a type to a delay in seconds: 3 gives 1.8; 5, 6, 8 and 9 give 1.1; 7 gives 0.6;
    /// anything else gives 1.
    /// </summary>
    float CalCulateTargetInterVal(int Type)
    {
        float TargetInterVal;
        if (Type == 3)
        {
            TargetInterVal = 1.8f;
        }
        else if (Type == 5 ||Type == 6 || Type == 8 || Type == 9)
        {
            TargetInterVal = 1.1f;
        }
        else if (Type == 7)
        {
            TargetInterVal = 0.6f;
        }
        else
        {
            TargetInterVal = 1f;
        }
        return TargetInterVal;
    }


    /// <summary>
    /// Snaps a signed angle to a multiple of 15 from -105 to 105, using bands that are not all the
    /// same width; for example, 50 gives 45 and 28.9 gives 15. Anything below -110, or at or above
    /// 110, returns 555.
    /// </summary>
    int CalculatAverageAngle(float angle)
    {

        int Angle = 0;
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
        Angle = (int)angle;
        return Angle;
    }
}
