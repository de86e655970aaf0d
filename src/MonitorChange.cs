/*
 * Switches the monitor to this button's room, replays the monitor's start-up sequence, and shows
 * the clear-stone button only for LeftRoom, where the Silverfish picture is drawn.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonitorChange : MonoBehaviour
{
    public MainRoom.MonRoom monRoom;

    public GameObject clearstoneButton;

    public void OnChangeCam()
    {
        MainRoom.monRoom = monRoom;

        MonitorImage.hasInied = false;

        if(MainRoom.monRoom == MainRoom.MonRoom.LeftRoom)
        {
            clearstoneButton.SetActive(true);
        }
        else
        {
            clearstoneButton.SetActive(false);
        }
    }
}
