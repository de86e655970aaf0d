/*
 * Plays the click clip on a SoundPlayer that survives the scene change, then opens the Level
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelButton : MonoBehaviour
{
    public GameObject soundPlayer;
    public AudioClip clip;
    public void OnLevelButtonDown()
    {
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        // Keeps the clip playing after the current scene is unloaded.
        DontDestroyOnLoad(player.gameObject);
        SceneManager.LoadScene("Level");
    }
}
