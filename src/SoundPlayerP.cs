using UnityEngine;

public class SoundPlayerP : MonoBehaviour
{
    private AudioSource audioSource;
    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.volume = MainData.soundVolume;
    }
    public void StartPlaying(AudioClip clip)
    {
        // Loops until its object is destroyed, which the hood's lift does.
        audioSource.clip = clip;
        audioSource.volume = MainData.soundVolume;
        audioSource.loop = true;
        audioSource.Play();
    }
}
