/*
 * Plays one clip on its AudioSource at the current MainData sound volume, then destroys its own
 * GameObject once the clip's length has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundPlayer : MonoBehaviour
{
    private AudioSource audioSource;
    private float duration;
    void Awake()
    {
        audioSource =GetComponent<AudioSource>();
        audioSource.volume = MainData.soundVolume;
    }
    public void StartPlaying(AudioClip clip)
    {
        audioSource.clip = clip;
        // The clip must be non-null, since its length sets how long the object lives.
        duration = audioSource.clip.length;
        // Reading the volume again here picks up any change made since Awake.
        audioSource.volume = MainData.soundVolume;
        audioSource.Play();
        StartCoroutine(WaitForAudioToFinish());
    }
    private IEnumerator WaitForAudioToFinish()
    {
        // WaitForSeconds uses scaled time, so a Time.timeScale of 0 holds off the destroy.
        yield return new WaitForSeconds(duration);
        Destroy(this.gameObject);
    }
}
