using UnityEngine;

//구글 애널리틱스 이벤트 기록용 (GameObject.Find("GoogleAnal")로 찾아서 사용)
public class GoogleAnal : MonoBehaviour
{
    public GoogleAnalyticsV4 _GoogleAnaly;

    void Awake()
    {
        // A reference set in the Inspector is kept. A new instance is made only when none is set.
        if (_GoogleAnaly == null)
        {
            _GoogleAnaly = new GoogleAnalyticsV4();
        }
    }
}
