using UnityEngine;
using UnityEngine.UI;

public class CShopPanelAnalCheck : MonoBehaviour
{
    public Text _GoldText; //상점 골드 텍스트

    //골드 구매 후 상점 골드 업데이트
    public void GoldUpdate()
    {
        // Shows 0 when GOLD has never been saved.
        _GoldText.text = PlayerPrefs.GetInt("GOLD").ToString();
    }
}
