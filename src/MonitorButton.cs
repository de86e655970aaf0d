using UnityEngine;

public class MonitorButton : MonoBehaviour
{
    public GameObject monitor;
    public GameObject monitorImage;
    public GameObject pumpkinButton1;
    public GameObject pumpkinButton2;
    public CreatureJudge creatureJudge;
    public GameObject soundPlayer;
    public AudioClip sound;

    // Start is called before the first frame update
    void Start()
    {
    }

    public void OnMonitorButtonDown()
    {
        // MainRoom.isMonitor is the shared monitor state, flipped before the animation plays.
        if(MainRoom.isMonitor)
        {
            MainRoom.isMonitor = false;
            monitorImage.GetComponent<MonitorImage>().ResetM();
            // Closing brings back the pumpkin buttons and gives the Enderman a chance to appear,
            // which only happens on close.
            monitor.GetComponent<Animation>().Play("MonitorClose");
            // These sounds are not kept across scene loads because the monitor stays in its scene.
            SoundPlayer player = Instantiate(soundPlayer).GetComponent<SoundPlayer>();
            player.StartPlaying(sound);
            pumpkinButton1.SetActive(true);
            pumpkinButton2.SetActive(true);
            creatureJudge.EndermanJudge();
        }
        else
        {
            MainRoom.isMonitor = true;
            monitorImage.GetComponent<MonitorImage>().ResetM();
            monitor.GetComponent<Animation>().Play("Monitor");
            SoundPlayer player = Instantiate(soundPlayer).GetComponent<SoundPlayer>();
            player.StartPlaying(sound);
            // The pumpkin buttons are hidden while the monitor is up, so the pumpkin cannot be
            // worn during monitoring.
            pumpkinButton1.SetActive(false);
            pumpkinButton2.SetActive(false);
        }
    }

    void Update()
    {
        // Once power runs out while the monitor is up, the button and monitor are disabled, so the
        // monitor can no longer be toggled, not even with S.
        if(Power.outOfPower && MainRoom.isMonitor)
        {
            this.gameObject.SetActive(false);
            monitor.SetActive(false);
            MainRoom.isMonitor = false;
        }

        // S works the same as clicking the button.
        if(Input.GetKeyDown(KeyCode.S))
        {
            OnMonitorButtonDown();
        }
    }
}
