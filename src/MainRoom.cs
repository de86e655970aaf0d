/*
 * Drives the office view each frame. Once GameTime reaches 360 seconds it ends the night with
 * victory. When power is gone it shows the out-of-power sprite and sets usage to zero. Otherwise
 * it copies each door's isClosed into the static doorClosedCondition, sets Power.usage and picks
 * one of eight sprites for the door combination. It also holds static flags shared with other
 * scripts: isMonitor, the watched room, the pumpkin effect, and the victory and failed results.
 * Start resets all of them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MainRoom : MonoBehaviour
{
    // The sprites that represent main room.
    // 0 - No closed door.
    // 1 - Middle door closed.
    // 2 - Right door closed.
    // 3 - Right and Middle doors closed.
    // 4 - Left door closed.
    // 5 - Left and Middle doors closed.
    // 6 - Left and Right doors closed.
    // 7 - All doors closed.
    // 8 - Out of power.
    public List<Sprite> sprites;

    public List<DoorControl> doors;
    private SpriteRenderer spriteRenderer;
    /// <summary>
    /// One entry per door in doors order. When their attacks land, Skeleton and Zombie read slots 0
    /// and 1, and Spider reads slot 2.
    /// </summary>
    public static List<bool> doorClosedCondition;
    private int closedDoorNum;

    public static bool isMonitor;
    
    public enum MonRoom
    {
        /// <summary>
        /// With None chosen, MonitorImage keeps looping its start-up sequence instead of showing a
        /// room.
        /// </summary>
        None = -1,
        LeftPass,
        RightPass,
        Piping,
        LeftRoom,
        RightRoom,
    }
    public static MonRoom monRoom;

    public static bool hasPumpkinEffect;

    public GameObject panel;
    public GameObject musicPlayer;

    public static bool victory;
    public static bool failed;

    // Start is called before the first frame update
    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        doorClosedCondition = new List<bool>() { false, false, false};
        closedDoorNum = 0;

        isMonitor = false;
        monRoom = MonRoom.None;

        hasPumpkinEffect = false;

        victory = false;
        failed = false;
    }

    // Update is called once per frame
    void Update()
    {
        // 360 seconds is six game hours at 60 seconds each in GameTime. Returning here stops all
        // further door and power updates.
        if(GameTime.timer >= 360)
        {
            Destroy(panel);
            Destroy(musicPlayer);

            victory = true;
            return;
        }

        if (Power.outOfPower)
        {
            spriteRenderer.sprite = sprites[8];
            Power.usage = 0;
            return;
        }


        // Expects at least three doors; list position i fills slot i.
        for(int i = 0; i < 3; ++i)
        {
            if(doors[i].isClosed)
            {
                doorClosedCondition[i] = true;
            }
            else
            {
                doorClosedCondition[i] = false;
            }
        }

        closedDoorNum = doorClosedCondition.Count(b => b);
        // Usage is 1, plus one per closed door and one for the monitor, with at most 2 extra. One
        // door gives 2, two doors give 3, and three doors with the monitor still give 3.
        Power.usage = 1 + (( (closedDoorNum + (isMonitor? 1 : 0)) < 2) ? (closedDoorNum + (isMonitor ? 1 : 0)) : 2);
        // The sprite index works like a bit pattern: slot 0 adds 4, slot 1 adds 2 and slot 2 adds
        // 1, so slots 0 and 2 closed give sprites[5].
        if (doorClosedCondition[0])
        {
            if (doorClosedCondition[1])
            {
                if(doorClosedCondition[2])
                {
                    spriteRenderer.sprite = sprites[7];
                }
                else
                {
                    spriteRenderer.sprite = sprites[6];
                }
            }
            else
            {
                if (doorClosedCondition[2])
                {
                    spriteRenderer.sprite = sprites[5];
                }
                else
                {
                    spriteRenderer.sprite = sprites[4];
                }
            }
        }
        else
        {
            if (doorClosedCondition[1])
            {
                if (doorClosedCondition[2])
                {
                    spriteRenderer.sprite = sprites[3];
                }
                else
                {
                    spriteRenderer.sprite = sprites[2];

                }
            }
            else
            {
                if (doorClosedCondition[2])
                {
                    spriteRenderer.sprite = sprites[1];
                }
                else
                {
                    spriteRenderer.sprite = sprites[0];
                }
            }
        }
    }
}
