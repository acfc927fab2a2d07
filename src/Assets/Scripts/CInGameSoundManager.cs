/*
 * Plays one-shot sound effects through the main camera's AudioSource. Each public method plays one
 * fixed slot of the InGAmeSounds array.
 */
using UnityEngine;

public class CInGameSoundManager : MonoBehaviour
{

    public AudioClip[] InGAmeSounds;
    private AudioSource _AudioSource;

    // Use this for initialization
    void Start()
    {
        // The source is fetched once here, so the SoundEffect methods need Start to have run and
        // the main camera to carry an AudioSource.
        _AudioSource = Camera.main.GetComponent<AudioSource>();
    }

    /// <summary>
    /// Method numbers run two ahead of the array index, so SoundEffectN plays InGAmeSounds[N-2].
    /// SoundEffect8 therefore needs at least seven clips.
    /// </summary>
    public void SoundEffect2()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[0]);
    }

    public void SoundEffect3()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[1]);
    }

    public void SoundEffect4()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[2]);
    }
    public void SoundEffect5()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[3]);
    }
    public void SoundEffect6()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[4]);
    }
    public void SoundEffect7()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[5]);
    }
    public void SoundEffect8()
    {
        _AudioSource.PlayOneShot(InGAmeSounds[6]);
    }
}
