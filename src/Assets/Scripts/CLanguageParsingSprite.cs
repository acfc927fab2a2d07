/*
 * On a Korean system, replaces the target image's sprite with entry Sprite_Num of the manager's
 * Korean sprites. Other languages keep the original sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class CLanguageParsingSprite : MonoBehaviour
{


    public Image _TargetImage;

    public int Sprite_Num;

    // Use this for initialization
    void Start()
    {
        if (Application.systemLanguage.ToString() == "Korean")
        {
            if (gameObject.name == "TitleImage")
            {
                // Only the object named TitleImage is resized: its width is kept and its height is
                // set to 350.
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 350);
            }

        UpdateParsingData();
        }
    }

    void UpdateParsingData()
    {


        // The manager is found by the object name LanguageParsingManager.
        _TargetImage.sprite = GameObject.Find("LanguageParsingManager").GetComponent<CLanguageParsingManager>()._KoreaSprite[Sprite_Num];

    }


}
