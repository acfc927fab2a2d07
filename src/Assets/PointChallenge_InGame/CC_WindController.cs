/*
 * Rolls a new wind and updates the wind HUD. UpdateWind picks a magnitude from the data manager's
 * current range and flips its sign with even odds. It stores the result in WindLevel, which
 * CC_PlayManager adds to each throw. It then makes the main and copied HUD elements visible and
 * shows the arrows for the wind's side. Positive wind mirrors the info image; zero wind hides the
 * arrows and fades the copies out.
 */
using UnityEngine;
using UnityEngine.UI;
public class CC_WindController : MonoBehaviour
{
    public CC_DataManager _DataManager;
    public int WindLevel;
    public Text _WindText;
    public Image _LeftWindImage;
    public Image _RightWindImage;
    public Text _CopyWindText;
    public Image _CopyLeftWindImage;
    public Image _CopyRightWindImage;
    public Image _CopyMainWIndImage;
    public Image _CopyBackImage;
    public Image _WindInfoImage;
    public Animator _WindAni;

    public void UpdateWind()
    {
        _WindAni.Play("WindAni");
        // The integer Random.Range excludes its maximum: min 1 and max 4 give 1 to 3, and equal
        // bounds always return min.
        int RandomLevel = Random.Range(_DataManager.CurrentMinWind, _DataManager.CurrentMaxWind);
        // Returns 0 or 1, so each sign has half the chance.
        int NegativeNumCheck = Random.Range(0, 2);

        if(NegativeNumCheck == 1)
        {
            RandomLevel *= -1;
        }
        WindLevel = RandomLevel;

        // Colours are reset to opaque on every call because the zero-wind branch below makes them
        // transparent.
        _WindInfoImage.color = new Vector4(1, 1, 1, 1);
        _WindText.text = Mathf.Abs(WindLevel).ToString();
        _CopyWindText.text = Mathf.Abs(WindLevel).ToString();
        _CopyWindText.color = new Vector4(1, 1, 1, 1);
        _CopyLeftWindImage.color = new Vector4(1, 1, 1, 1);
        _CopyRightWindImage.color = new Vector4(1, 1, 1, 1);
        _CopyMainWIndImage.color = new Vector4(1, 1, 1, 1);
        _CopyBackImage.color = new Vector4(0, 0, 0, 0.3f);

        //바람 효과음 나오게 함
        if(WindLevel!=0)
        {
            GameObject.Find("InGameSoundManager").GetComponent<CInGameSoundManager>().SoundEffect8();
            // Only a nonzero wind plays the sound, and WindAni2 replaces the WindAni state started
            // above.
            _WindAni.Play("WindAni2");  
        }

        if (WindLevel < 0)
        {
            _WindInfoImage.rectTransform.localScale = new Vector3(1, 1, 1);
            _CopyLeftWindImage.gameObject.SetActive(true);
            _LeftWindImage.gameObject.SetActive(true);
            _CopyRightWindImage.gameObject.SetActive(false);
            _RightWindImage.gameObject.SetActive(false);
        }
        else if (WindLevel > 0)
        {
            // The negative x scale mirrors the info image so it points the other way.
            _WindInfoImage.rectTransform.localScale = new Vector3(-1, 1, 1);
            _CopyLeftWindImage.gameObject.SetActive(false);
            _LeftWindImage.gameObject.SetActive(false);
            _CopyRightWindImage.gameObject.SetActive(true);
            _RightWindImage.gameObject.SetActive(true);

        }
        else
        {
            //0
            _WindInfoImage.color = new Vector4(1, 1, 1, 0);
            _CopyLeftWindImage.gameObject.SetActive(false);
            _LeftWindImage.gameObject.SetActive(false);
            _CopyRightWindImage.gameObject.SetActive(false);
            _RightWindImage.gameObject.SetActive(false);

            _CopyWindText.color = new Vector4(1, 1, 1, 0);
            _CopyLeftWindImage.color = new Vector4(1, 1, 1, 0);
            _CopyRightWindImage.color = new Vector4(1, 1, 1, 0);
            _CopyMainWIndImage.color = new Vector4(1, 1, 1, 0);
            _CopyBackImage.color = new Vector4(1, 1, 1, 0);
        }
    }
}
