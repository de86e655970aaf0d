/*
 * Toggles one of the three doors, by its button or its assigned key. It plays the open or close
 * clip through a sound-player prefab chosen by doorIndex: 0 uses soundPlayerL, 1 uses
 * soundPlayerR, and any other value uses soundPlayer. MainRoom reads isClosed every frame from its
 * doors list. It uses it to pick the room sprite, to set power usage and to fill
 * doorClosedCondition. Skeleton, Zombie and Spider check doorClosedCondition when their attacks
 * land.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorControl : MonoBehaviour
{
    /// <summary>
    /// Only picks the sound player; the door's slot in MainRoom comes from its place in the doors
    /// list.
    /// </summary>
    public int doorIndex;
    public bool isClosed;

    public KeyCode doorKey;

    public GameObject soundPlayerL;
    public GameObject soundPlayerR;
    public GameObject soundPlayer;
    public AudioClip close;
    public AudioClip open;

    // Start is called before the first frame update
    void Start()
    {
        isClosed = false;
    }

    // Update is called once per frame
    void Update()
    {
        // With power gone the door is forced open every frame, and OnDoorButtonDown refuses to
        // close it.
        if(Power.outOfPower)
        {
            isClosed = false;
        }

        if(Input.GetKeyDown(doorKey))
        {
            OnDoorButtonDown();
        }
    }

    public void OnDoorButtonDown()
    {
        // No toggle while power is out, the pumpkin is on or the monitor is up.
        if (!Power.outOfPower && !MainRoom.hasPumpkinEffect && !MainRoom.isMonitor)
        {
            if (isClosed == true)
            {
                isClosed = false;
                if (doorIndex == 0)
                {
                    GameObject sp = Instantiate(soundPlayerL);
                    sp.GetComponent<SoundPlayer>().StartPlaying(open);
                }
                else if (doorIndex == 1)
                {
                    GameObject sp = Instantiate(soundPlayerR);
                    sp.GetComponent<SoundPlayer>().StartPlaying(open);
                }
                else
                {
                    GameObject sp = Instantiate(soundPlayer);
                    sp.GetComponent<SoundPlayer>().StartPlaying(open);
                }
            }
            else
            {
                isClosed = true;
                if (doorIndex == 0)
                {
                    GameObject sp = Instantiate(soundPlayerL);
                    sp.GetComponent<SoundPlayer>().StartPlaying(close);
                }
                else if (doorIndex == 1)
                {
                    GameObject sp = Instantiate(soundPlayerR);
                    sp.GetComponent<SoundPlayer>().StartPlaying(close);
                }
                else
                {
                    GameObject sp = Instantiate(soundPlayer);
                    sp.GetComponent<SoundPlayer>().StartPlaying(close);
                }
                
            }
            
        }
    }
}
