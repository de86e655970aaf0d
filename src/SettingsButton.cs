/*
 * Plays the click clip on a SoundPlayer that survives the scene change, then opens the Settings
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SettingsButton : MonoBehaviour
{
    public GameObject soundPlayer;
    public AudioClip clip;
    public void OnSettingsButtonDown()
    {
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        DontDestroyOnLoad(player.gameObject);
        SceneManager.LoadScene("Settings");
    }
}
