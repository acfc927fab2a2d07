using UnityEngine;

public class CRenTalSystem : MonoBehaviour {

    public CDaggerInfo[] _DaggerInfos; //상점의 표창들

    /// <summary>
    /// 새 표창을 렌탈하면 다른 표창들의 렌탈 정보 버튼 꺼주기
    /// (렌탈한 표창 버튼은 CDaagerRentalManager에서 다시 켬)
    /// </summary>
    public void AnotherDaggerOff()
    {
        // Every entry is switched off, with none skipped; an empty array does nothing.
        for (int i = 0; i < _DaggerInfos.Length; i++)
        {
            _DaggerInfos[i]._RenTalInfoBtn.SetActive(false);
        }
    }
}
