/*
 * Runs the Zombie attack. OnAttack picks a side at near even odds, plays clip1 there and sets
 * stage 1. Each lastTime1 wait plays clip1 again and raises the stage, so stage 3 comes after two
 * waits. At stage 3, once lastTime2 passes, the door slot for that side decides the outcome. If it
 * is closed, clip2 plays and the stage resets to 0; if it is open, the game is marked failed and
 * the Zombie jumpscare loads. dir and state are static, and MonitorImage uses them to show the
 * zombie only on the matching pass.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Zombie : MonoBehaviour
{
    public static bool isAttacking;
    public static int state;
    private float state_time;
    private float fail_time;

    private float lastTime1;
    private float lastTime2;

    public static int dir; // 0 for left, 1 for right.

    public GameObject soundPlayerL;
    public GameObject soundPlayerR;

    public AudioClip clip1;
    public AudioClip clip2;

    public void OnAttack()
    {
        state_time = 0f;
        fail_time = 0f;

        isAttacking = true;
        state = 1;
        // Grade 10 gives a wait between 3.5 and 20 seconds, reused for both stage steps.
        lastTime1 = Random.Range(3.5f, 30f - MainData.zombieGrade);
        lastTime2 = Random.Range(2.5f, 5f);
        // Int roll from 1 to 99: values 1 to 50 pick left, so left has 50 of 99 chances.
        if (Random.Range(1, 100) <= 50)
        {
            dir = 0;
            GameObject sp = Instantiate(soundPlayerL);
            sp.GetComponent<SoundPlayer>().StartPlaying(clip1);
        }
        else
        {
            dir = 1;
            GameObject sp = Instantiate(soundPlayerR);
            sp.GetComponent<SoundPlayer>().StartPlaying(clip1);
        }
        
        // Only the watched pass matching the new side replays the monitor sequence.
        if (dir == 0 && MainRoom.monRoom == MainRoom.MonRoom.LeftPass)
        {
            MonitorImage.hasInied = false;
        }
        else if (dir == 1 && MainRoom.monRoom == MainRoom.MonRoom.RightPass)
        {
            MonitorImage.hasInied = false;
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        isAttacking = false;
        state = 0;
        dir = 0;

        state_time = 0f;
        fail_time = 0f;

        lastTime1 = 0;
        lastTime2 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (isAttacking)
        {
            if (state >= 3)
            {
                fail_time += Time.deltaTime;
                // The door is judged only when lastTime2 runs out, so it need only be closed at
                // that moment.
                if (fail_time >= lastTime2)
                {
                    if (dir == 0)
                    {
                        // Slot 0 guards dir 0 and slot 1 guards dir 1.
                        if (MainRoom.doorClosedCondition[0])
                        {
                            GameObject sp = Instantiate(soundPlayerL);
                            sp.GetComponent<SoundPlayer>().StartPlaying(clip2);

                            isAttacking = false;
                            state = 0;
                            // state_time is already 0 from the last stage step, so only fail_time
                            // needs clearing.
                            fail_time = 0f;
                            if (MainRoom.monRoom == MainRoom.MonRoom.LeftPass)
                            {
                                MonitorImage.hasInied = false;
                            }
                        }
                        else
                        {
                            MainRoom.failed = true;

                            // Load the jumpscare level of Zombie.
                            SceneManager.LoadScene("ZombieJumpScare");
                        }
                    }
                    else
                    {
                        if (MainRoom.doorClosedCondition[1])
                        {
                            GameObject sp = Instantiate(soundPlayerR);
                            sp.GetComponent<SoundPlayer>().StartPlaying(clip2);

                            isAttacking = false;
                            state = 0;
                            fail_time = 0f;
                            if (MainRoom.monRoom == MainRoom.MonRoom.RightPass)
                            {
                                MonitorImage.hasInied = false;
                            }
                        }
                        else
                        {
                            MainRoom.failed = true;

                            // Load the jumpscare level of Zombie.
                            SceneManager.LoadScene("ZombieJumpScare");
                        }
                    }

                }
            }
            else
            {
                state_time += Time.deltaTime;
                if (state_time >= lastTime1)
                {
                    if (dir == 0)
                    {
                        GameObject sp = Instantiate(soundPlayerL);
                        sp.GetComponent<SoundPlayer>().StartPlaying(clip1);
                    }
                    else
                    {
                        GameObject sp = Instantiate(soundPlayerR);
                        sp.GetComponent<SoundPlayer>().StartPlaying(clip1);
                    }

                    // No monitor replay happens here, so a watched pass switches straight to the
                    // next stage's picture.
                    state++;
                    state_time = 0;
                }
            }

            
        }
    }
}
