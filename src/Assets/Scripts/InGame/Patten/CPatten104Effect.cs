/*
 * Runs one of several linked hit points for a two-phase attack pattern. The first hit, while not
 * attacking, puts this object, every linked effect and the main effect into the attack state. It
 * also swaps both head sprites, shows the warnings and schedules a reset after 2.5 seconds. A hit
 * during the attack triggers failure: it shows the warning panel, marks all linked effects ended,
 * zeroes the limit and shows the mission-fail panel one second later. Patten104Again returns early
 * once _IsEnd is set, so a failure is never undone by the pending reset.
 */
using UnityEngine;

public class CPatten104Effect : MonoBehaviour
{
    public GameObject _Waring;//경고 오브젝트
    public GameObject _Waring2;
    public SpriteRenderer _Patten104Head_1;
    public SpriteRenderer _Patten104Head_2;
    public Sprite _HeadImage_2;
    public Sprite _HeadImage_3;
    public Sprite _HeadImage_1;
    public Sprite _HeadImage_4;
    public bool _IsAttack;
    public bool _IsEnd;
    public GameObject _WaringPanel;//게임 오버 패널
    public GameObject _MissionFailPanel;//미션 실패 패널
    public CPatten104MainEffect _MainEffect;
    public CPatten104Effect[] _Patten104Effectfs;
    public CLimitController _LimitController;
    public void PattenEffect(GameObject col)
    {
        Destroy(col.gameObject);
        if (_IsAttack)
        {
            Warring1();
            // Warring1 marks only the array entries, so this line makes sure this instance is
            // ended too.
            _IsEnd = true;
        }
        else
        {
            for(int i = 0; i < _Patten104Effectfs.Length; i++)
            {
                _Patten104Effectfs[i]._IsAttack = true;
            }
            _IsAttack = true;
            _MainEffect._IsAttack = true;
            _Patten104Head_1.sprite = _HeadImage_2;
            _Patten104Head_2.sprite = _HeadImage_3;
            _Waring.SetActive(true);
            _Waring2.SetActive(true);
            // The name string must match the method exactly, because Invoke finds the method by
            // name.
            Invoke("Patten104Again", 2.5f);
        }
    }
    public void Warring1()
    {
        _WaringPanel.SetActive(true);
        for (int i = 0; i < _Patten104Effectfs.Length; i++)
        {
            _Patten104Effectfs[i]._IsEnd = true;
        }
        // Zeroing LimitNum cuts the remaining limit at the moment of failure.
        _LimitController.LimitNum = 0;
        Invoke("LoadMissionFailPanel", 1f);
    }
    public void LoadMissionFailPanel()//미션 실패 UI 띄우기
    {
        _MissionFailPanel.SetActive(true);
        _MissionFailPanel.GetComponentInChildren<Animator>().Play("Action");
        // Setting timeScale to 0 freezes scaled time, which also stops Invoke timers and
        // WaitForSeconds delays.
        Time.timeScale = 0;
    }
    void Patten104Again()
    {
       if(_IsEnd == true)
        {
            return;
        }
        _IsAttack = false;
        for (int i = 0; i < _Patten104Effectfs.Length; i++)
        {
            _Patten104Effectfs[i]._IsAttack = false;
        }
        _MainEffect._IsAttack = false;
        _Patten104Head_1.sprite = _HeadImage_1;
        _Patten104Head_2.sprite = _HeadImage_4;
        _Waring.SetActive(false);
        _Waring2.SetActive(false);
    }
}
