/*
 * Plays attacClip through this object's AudioSource, replacing whatever clip it held;
 * AttacControulere calls this on each attack.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    [SerializeField] private AudioClip attacClip;
    private AudioSource audioSource;
    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void AttacSound()
    {
        audioSource.clip = attacClip;
        audioSource.Play();
    }



}
