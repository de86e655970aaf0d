/*
 * On start, plays the assigned clip on a spawned SoundPlayer kept across scene loads, then
 * activates the main-menu object after two seconds.
 */
using UnityEngine;

public class JumpScare : MonoBehaviour
{
    public GameObject soundPlayer;
    public AudioClip clip;
    public GameObject mainMenu;
    /// <summary>
    /// Counts seconds since Start; it is public, but Start resets it to 0.
    /// </summary>
    public float timer;
    void Start()
    {
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        DontDestroyOnLoad(player.gameObject);
        timer = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Strictly over two seconds; calling SetActive(true) again on later frames has no further
        // effect.
        if(timer > 2f)
        {
            mainMenu.SetActive(true);
        }
    }
}
