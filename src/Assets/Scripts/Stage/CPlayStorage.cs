/*
 * Holds effect prefabs and audio clips set in the Inspector under Effects and Sounds headings.
 */
using UnityEngine;

public class CPlayStorage : MonoBehaviour
{
    [Header("Effects")]
    public GameObject _TargetEffect;
    public GameObject _TargetEffect2;
    public GameObject _ScoreEffect;

    [Header("Sounds")]
    public AudioClip _TargetSound;
    public AudioClip _ClearSound;
    public AudioClip _BtnClickSound;
}
