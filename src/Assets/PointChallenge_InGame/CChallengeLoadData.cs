/*
 * Gate and data loader for the challenge mode in the lobby. Start caches the click sound, splits
 * the challenge text asset into lines and hides the lock image once the saved STAGE is 40 or more.
 * CheckPlayerStage2 plays the button press, then 0.15 s later CheckPlayerStage3 chooses what to
 * open. Below stage 40 it shows the lock info panel. With an empty or single-space saved ID it
 * opens the nickname panel. Otherwise it opens the challenge shop and hides the lobby and
 * level-select panels behind a fade.
 */
using UnityEngine;

public class CChallengeLoadData : MonoBehaviour
{
    public int LimitNum;
    public TextAsset _ChallengeData;
    public string[] _ChallengeDatas;
    public int StepLevel;
    public GameObject _RockImage;
    public GameObject _RockInfoPanel;
    public GameObject _NickNamepnael;
    public GameObject _lobyPanel;
    public GameObject _LevelSelectPanel;
    public GameObject _ChallengeShopPanel;
    public GameObject _FadeOut;
    AudioSource _MainAudiosource;
    AudioClip _ClickSoundl;
    public Animator _ChallengeBtnAni;
    public Animator _NickNamePanelAni;




    void Start()
    {
        _MainAudiosource = Camera.main.GetComponent<AudioSource>();
        _ClickSoundl = GameObject.Find("DataManager").GetComponent<CUserInfoManager>()._BtnClickSound;
        ParsingChallengeData();
        CheckPlayerStage();
    }
    //플레이어에 해당 스테이지에 맞는 보석을 가졌는지 체크
    void CheckPlayerStage()
    {
        if(PlayerPrefs.GetInt("STAGE")>=40)
        {
            _RockImage.SetActive(false);
        }
    }
    public void CheckPlayerStage2()
    {
        _ChallengeBtnAni.Play("Pressed");
        // The delay lets the press animation show before any panel opens; the name string must
        // match CheckPlayerStage3.
        Invoke("CheckPlayerStage3", 0.15f);

    }
    void CheckPlayerStage3()
    {
        if (PlayerPrefs.GetInt("STAGE") < 40)
        {
            _MainAudiosource.PlayOneShot(_ClickSoundl);
            _RockInfoPanel.SetActive(true);
            _RockInfoPanel.GetComponent<Animator>().Play("ImPact");
        }
        else
        {
            // A missing ID reads back from PlayerPrefs as an empty string, so a new player is sent
            // to the nickname panel.
            if (PlayerPrefs.GetString("ID") == null || PlayerPrefs.GetString("ID") == string.Empty || PlayerPrefs.GetString("ID") == " ")
            {
                _MainAudiosource.PlayOneShot(_ClickSoundl);
                _NickNamepnael.SetActive(true);
                _NickNamePanelAni.Play("Action");
            }
            else
            { 
                _MainAudiosource.PlayOneShot(_ClickSoundl);
                _ChallengeShopPanel.SetActive(true);
                _LevelSelectPanel.SetActive(false);
                _lobyPanel.SetActive(false);
                _FadeOut.SetActive(true);
                _FadeOut.GetComponent<CFadeOut>().FadeOut();
            }
        }
    }
    public void CloseChallengePanel()
    {
        _MainAudiosource.PlayOneShot(_ClickSoundl);
        _RockInfoPanel.SetActive(false);
    }

    public void ParsingChallengeData()
    {
        // The text is split on '\n' only, so CRLF files leave '\r' at the end of each entry, and a
        // trailing newline adds an empty last entry.
        _ChallengeDatas = _ChallengeData.text.Split('\n');
    }
}
