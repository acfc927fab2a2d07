using UnityEngine;

public class CLoadInfo : MonoBehaviour
{
    public CTouchAndDrag _TouchAndDrag;

    /// <summary>
    /// 튜토리얼이 보이면 라운드 시작 (바람 정보 받아오기)
    /// </summary>
    public void LoadInfo()
    {
        // Forwards to GameStart, so _TouchAndDrag must be assigned.
        _TouchAndDrag.GameStart();
    }
}
