/*
 * Toggles the pumpkin effect that other scripts read from MainRoom.hasPumpkinEffect. It plays the
 * down or up animation on pumpkinHead and hides the monitor button while the effect is on. Turning
 * it on starts a sound kept in sp1. Turning it off destroys that sound if it still exists and
 * plays a second one. Only instances with keyButton set respond to the E key.
 */
using UnityEngine;
using UnityEngine.UI;

public class PumpkinButton : MonoBehaviour
{
    public GameObject soundPlayer1;
    public GameObject soundPlayer2;

    public AudioClip sound1;
    public AudioClip sound2;

    public GameObject pumpkinHead;

    private GameObject sp1;
    private GameObject sp2;

    public bool keyButton;

    public GameObject monitorButton;

    // Start is called before the first frame update
    void Awake()
    {
        sp1 = null;
        sp2 = null;
    }

    // Update is called once per frame
    void Update()
    {
        if (keyButton)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                OnPumpkinButtonDown();
            }
        }
    }

    public void OnPumpkinButtonDown()
    {
        if (MainRoom.hasPumpkinEffect)
        {
            MainRoom.hasPumpkinEffect = false;
            pumpkinHead.GetComponent<Animation>().Play("PumpkinUp");
            if(sp1 != null)
            {
                Destroy(sp1);
            }
            sp2 = Instantiate(soundPlayer2);
            sp2.GetComponent<SoundPlayer>().StartPlaying(sound2);

            monitorButton.SetActive(true);
        }
        else
        {
            MainRoom.hasPumpkinEffect = true;
            pumpkinHead.GetComponent<Animation>().Play("PumpkinDown");
            sp1 = Instantiate(soundPlayer1);
            sp1.GetComponent<SoundPlayerP>().StartPlaying(sound1);

            monitorButton.SetActive(false);
        }
    }
}
