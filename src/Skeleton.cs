/*
 * Runs the Skeleton attack in two timed steps. After lastTime1, clip1 plays from the chosen side;
 * after lastTime2, the door slot for that side decides the outcome. With that door closed, clip2
 * plays and the attack clears; otherwise the game is marked failed and the Skeleton jumpscare
 * loads. state is 1 for the whole attack and 0 otherwise, which MonitorImage uses for the
 * RightRoom picture. Starting or ending an attack replays the monitor sequence while RightRoom is
 * watched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Skeleton : MonoBehaviour
{
    public static bool isAttacking;
    public static int state;
    private float shoot_time;
    private float fail_time;

    private float lastTime1;
    private float lastTime2;

    public static int dir; // 0 for left, 1 for right.
    private bool isShooted;

    public GameObject soundPlayerL;
    public GameObject soundPlayerR;

    public AudioClip clip1;
    public AudioClip clip2;

    public void OnAttack()
    {
        shoot_time = 0f;
        fail_time = 0f;

        isAttacking = true;
        state = 1;
        // The upper bound shrinks as the grade rises: grade 20 gives a first wait between 3.5 and
        // 15 seconds.
        lastTime1 = Random.Range(3.5f, 35f - MainData.skeletonGrade);
        lastTime2 = Random.Range(1.5f, 3.5f);
        // Int roll from 1 to 99; values up to 30 pick left, so left comes up 30 times in 99.
        if (Random.Range(1, 100) <= 30)
        {
            dir = 0;
        }
        else
        {
            dir = 1;
        }
        if (MainRoom.monRoom == MainRoom.MonRoom.RightRoom)
        {
            MonitorImage.hasInied = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        isAttacking = false;
        isShooted = false;
        state = 0;
        dir = 0;

        shoot_time = 0f;
        fail_time = 0f;

        lastTime1 = 0;
        lastTime2 = 0;

    }

    // Update is called once per frame
    void Update()
    {
        if (isAttacking)
        {
            if (isShooted)
            {
                fail_time += Time.deltaTime;
                // The door is judged only when lastTime2 runs out, so it need only be closed at
                // that moment.
                if (fail_time >= lastTime2)
                {
                    if(dir == 0)
                    {
                        // Slot 0 guards dir 0 and slot 1 guards dir 1.
                        if (MainRoom.doorClosedCondition[0])
                        {
                            GameObject sp = Instantiate(soundPlayerL);
                            sp.GetComponent<SoundPlayer>().StartPlaying(clip2);

                            isAttacking = false;
                            // Clearing isShooted matters because OnAttack does not, so the next
                            // attack starts again with its first step.
                            isShooted = false;
                            state = 0;
                            fail_time = 0f;

                            if (MainRoom.monRoom == MainRoom.MonRoom.RightRoom)
                            {
                                MonitorImage.hasInied = false;
                            }
                        }
                        else
                        {
                            MainRoom.failed = true;

                            // Load the jumpscare level of skeleton.
                            SceneManager.LoadScene("SkeletonJumpScare");
                        }
                    }
                    else
                    {
                        if (MainRoom.doorClosedCondition[1])
                        {
                            GameObject sp = Instantiate(soundPlayerR);
                            sp.GetComponent<SoundPlayer>().StartPlaying(clip2);

                            isAttacking = false;
                            isShooted = false;
                            state = 0;
                            fail_time = 0f;
                            if (MainRoom.monRoom == MainRoom.MonRoom.RightRoom)
                            {
                                MonitorImage.hasInied = false;
                            }
                        }
                        else
                        {
                            MainRoom.failed = true;

                            // Load the jumpscare level of skeleton.
                            SceneManager.LoadScene("SkeletonJumpScare");
                        }
                    }

                }
            }
            else
            {
                shoot_time += Time.deltaTime;
                if (shoot_time >= lastTime1)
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
                    // From now on the first branch runs, and fail_time counts toward lastTime2.
                    isShooted = true;

                    shoot_time = 0f;
                }
            }
        }
    }
}
