using UnityEngine;

public class CBgmController : MonoBehaviour
{
    public AudioClip _BtnClickSound; //btn 효과음

    private AudioSource _BgmAudioSource;

    void Awake()
    {
        _BgmAudioSource = GetComponent<AudioSource>();
    }

    void Start()
    {
        //씬 이동 전에 저장한 위치부터 배경음 이어서 재생
        _BgmAudioSource.time = PlayerPrefs.GetFloat("BGM");
        // Playing after setting time resumes from there. With no saved BGM key it starts at 0.
        _BgmAudioSource.Play();
    }

    public void BtnClickSound()
    {
        _BgmAudioSource.PlayOneShot(_BtnClickSound);
    }
}
