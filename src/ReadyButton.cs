/*
 * Starts night 7 by setting MainData.night_n, playing the click clip on a persistent SoundPlayer
 * and spawning the loader prefab. It leaves the grades as MainData already holds them.
 */
using UnityEngine;

public class ReadyButton : MonoBehaviour
{
    public GameObject loader;
    public GameObject soundPlayer;
    public AudioClip clip;
    public void OnReadyButtonDown()
    {
        MainData.night_n = 7;
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        DontDestroyOnLoad(player.gameObject);
        Instantiate(loader);
    }
}
