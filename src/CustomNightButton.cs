/*
 * Button handler that plays the assigned clip on a newly spawned SoundPlayer, keeps that object
 * across the scene change, then loads the CustomNight scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CustomNightButton : MonoBehaviour
{
    public GameObject soundPlayer;
    public AudioClip clip;
    public void OnCustomNightButtonDown()
    {
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        // Without this, the sound object would be destroyed with the old scene and the clip would
        // stop.
        DontDestroyOnLoad(player.gameObject);
        SceneManager.LoadScene("CustomNight");
    }
}
