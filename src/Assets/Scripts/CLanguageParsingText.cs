/*
 * On a Korean system, replaces the target text with the Korean string for entry PK_Num.
 */
using UnityEngine;
using UnityEngine.UI;

public class CLanguageParsingText : MonoBehaviour
{

    public Text _TargetText;

    public int PK_Num;

    
	// Use this for initialization
	void Start ()
    {
        if (Application.systemLanguage.ToString() == "Korean")
        {
            UpdateParsingData();
        }
	}
	
    void UpdateParsingData()
    {
        // Line PK_Num is split on commas and field 1 is used, so "12,Hello" yields "Hello". Any
        // text after a second comma is dropped.
        string[] _TargetTexts = GameObject.Find("LanguageParsingManager").GetComponent<CLanguageParsingManager>()._KoreaTextData[PK_Num].Split(','); 
        _TargetText.text = _TargetTexts[1];
    }
}
