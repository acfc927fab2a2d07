/*
 * At Awake, splits a Korean text asset into lines. The object then persists across scene loads, so
 * the text and sprite localizers can find it by name.
 */
using UnityEngine;

public class CLanguageParsingManager : MonoBehaviour
{
    public TextAsset _KoreaTextParsingData;
    public string[] _KoreaTextData;

    public Sprite[] _KoreaSprite;

    // Use this for initialization
    void Awake()
    {
        DataParsing();

        DontDestroyOnLoad(gameObject);
    }


    void DataParsing()
    {
        // Each line is one entry. CLanguageParsingText reads the second comma-separated field of
        // line PK_Num.
        _KoreaTextData = _KoreaTextParsingData.text.Split('\n');

    }
 
 }
