/*
 * Plays the click clip on a SoundPlayer that survives the scene change, then loads the MainMenu
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VictoryMainMenu : MonoBehaviour
{
    public GameObject soundPlayer;
    public AudioClip clip;
    public void OnMainMenuButtonDown()
    {
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        DontDestroyOnLoad(player.gameObject);
        SceneManager.LoadScene("MainMenu");
    }
}
