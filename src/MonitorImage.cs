/*
 * Draws the monitor screen. Whenever hasInied is false, ImageIni runs a short static sequence with
 * a sound. This happens after a camera change or when a creature changes stage in the watched
 * room. Afterwards the screen shows the chosen room's sprite, indexed by the stage of the creature
 * drawn there. With the monitor down it shows sprites[5].
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MonitorImage : MonoBehaviour
{
    public List<Sprite> sprites;
    public List<Sprite> leftPass;
    public List<Sprite> rightPass;
    public List<Sprite> piping;
    public List<Sprite> leftRoom;
    public List<Sprite> rightRoom;

    private Image image;

    private float timer;

    public GameObject soundPlayer;
    public AudioClip clip;
    private GameObject sp;

    /// <summary>
    /// Static, so other scripts restart the sequence by setting it false. The timer is not reset
    /// then, so a replay starts from 0.2.
    /// </summary>
    public static bool hasInied;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0f;
        image = GetComponent<Image>();
        hasInied = false;
        sp = null;
    }

    /// <summary>
    /// Unlike clearing hasInied alone, this also zeroes timer. The next sequence then begins with
    /// the 0.2 s blank sprites[5] phase, and any playing static sound is removed.
    /// </summary>
    public void ResetM()
    {
        timer = 0f;
        hasInied = false;
        if (sp != null)
        {
            Destroy(sp);
        }
        sp = null;
    }

    private void ImageIni()
    {
        timer += Time.deltaTime;
        if (timer >= 0.5f)
        {
            hasInied = true;
            // Restarting at 0.2 makes later replays skip the blank phase. They show sprites[0] at
            // 0.2, then sprites 1 to 4 in 0.05 s steps up to 0.5.
            timer = 0.2f;
        }
        if (timer >= 0.4f)
        {
            image.sprite = sprites[4];
        }
        else if (timer >= 0.35f)
        {
            image.sprite = sprites[3];
        }
        else if (timer >= 0.3f)
        {
            image.sprite = sprites[2];
        }
        else if (timer >= 0.25f)
        {
            image.sprite = sprites[1];
        }
        else if (timer >= 0.2f)
        {
            // sp keeps this phase from starting a new sound every frame.
            if(sp == null)
            {
                sp = Instantiate(soundPlayer);
                sp.GetComponent<SoundPlayer>().StartPlaying(clip);
            }

            image.sprite = sprites[0];
        }
        else
        {
            image.sprite = sprites[5];
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(MainRoom.isMonitor)
        {
            if(hasInied == false)
            {
                ImageIni();
            }
            else
            {
                // The static sound stops once the sequence has finished.
                if(sp != null)
                {
                    Destroy(sp);
                    sp = null;
                }
                switch (MainRoom.monRoom)
                {
                    case MainRoom.MonRoom.LeftPass:
                        // The zombie is shown only on the pass matching its dir; the other pass
                        // shows entry 0. Zombie.state runs 0 to 3, so each pass list needs four
                        // sprites.
                        if (Zombie.dir == 0)
                        {
                            image.sprite = leftPass[Zombie.state];
                        }
                        else
                        {
                            image.sprite = leftPass[0];
                        }
                        break;
                    case MainRoom.MonRoom.RightPass:
                        if (Zombie.dir == 1)
                        {
                            image.sprite = rightPass[Zombie.state];
                        }
                        else
                        {
                            image.sprite = rightPass[0];
                        }
                        break;
                    case MainRoom.MonRoom.Piping:
                        image.sprite = piping[Spider.state];
                        break;
                    case MainRoom.MonRoom.LeftRoom:
                        // Silverfish.state runs 0 to 3 and can be lowered by the clear-stone
                        // button.
                        image.sprite = leftRoom[Silverfish.state];
                        break;
                    case MainRoom.MonRoom.RightRoom:
                        // Skeleton.state is only 0 or 1.
                        image.sprite = rightRoom[Skeleton.state];
                        break;
                    case MainRoom.MonRoom.None:
                        // With no room chosen, the timer keeps cycling between 0.2 and 0.5, so the
                        // static animation loops.
                        ImageIni();
                        break;
                }
            }
        }
        else
        {
            image.sprite = sprites[5];
        }
    }
}
