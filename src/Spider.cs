/*
 * Runs the Spider attack through stages 1 to 3 in the pipes. OnAttack plays clip1 and sets stage
 * 1. Each time lastTime1 passes, clip2 or clip3 plays and the stage rises, so stage 3 comes after
 * two such waits. At stage 3, once lastTime2 passes, door slot 2 decides the outcome. If it is
 * closed, clip4 plays and the attack ends at stage 0; if it is open, the game is marked failed and
 * the Spider jumpscare loads. Stage changes replay the monitor sequence while Piping is watched.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Spider : MonoBehaviour
{
    public static bool isAttacking;
    public static int state;
    private float state_time;
    private float fail_time;

    public GameObject soundPlayer;

    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;

    private float lastTime1;
    private float lastTime2;

    public void OnAttack()
    {
        state_time = 0f;
        fail_time = 0f;

        isAttacking = true;
        state = 1;
        // Both waits are drawn once per attack. Grade 10 gives lastTime1 between 3.5 and 20 s,
        // used for both stage steps.
        lastTime1 = Random.Range(3.5f, 30f - MainData.spiderGrade);
        lastTime2 = Random.Range(2.5f, 5f);
        GameObject sp = Instantiate(soundPlayer);
        sp.GetComponent<SoundPlayer>().StartPlaying(clip1);
        if (MainRoom.monRoom == MainRoom.MonRoom.Piping)
        {
            MonitorImage.hasInied = false;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        isAttacking = false;
        state = 0;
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
                // Only the door state at the end of lastTime2 counts.
                if (fail_time >= lastTime2)
                {
                    if (MainRoom.doorClosedCondition[2])
                    {
                        GameObject sp = Instantiate(soundPlayer);
                        sp.GetComponent<SoundPlayer>().StartPlaying(clip4);

                        isAttacking = false;
                        state = 0;
                        fail_time = 0f;
                        if (MainRoom.monRoom == MainRoom.MonRoom.Piping)
                        {
                            MonitorImage.hasInied = false;
                        }
                    }
                    else
                    {
                        MainRoom.failed = true;

                        // Load the jumpscare level of Spider.
                        SceneManager.LoadScene("SpiderJumpScare");
                    }
                }

            }
            else
            {
                state_time += Time.deltaTime;
                if (state_time >= lastTime1)
                {
                    if(state == 1)
                    {
                        GameObject sp = Instantiate(soundPlayer);
                        sp.GetComponent<SoundPlayer>().StartPlaying(clip2);
                    }
                    else if(state == 2)
                    {
                        GameObject sp = Instantiate(soundPlayer);
                        sp.GetComponent<SoundPlayer>().StartPlaying(clip3);
                    }

                    // Reaching 3 switches to the branch above, after which state_time stops
                    // counting.
                    state++;
                    state_time = 0;
                    if (MainRoom.monRoom == MainRoom.MonRoom.Piping)
                    {
                        MonitorImage.hasInied = false;
                    }
                }
            }
        }
    }
}
