/*
 * Tracks the Silverfish attack as a static stage from 0 to 3. OnAttack sets stage 1, and each 4.5
 * seconds below stage 3 adds one. At stage 3, five more seconds mark the game failed and load its
 * jumpscare. ClearStoneButton lowers the stage and resets both timers. At stage 0, Update clears
 * isAttacking so CreatureJudge can roll again. Stage changes while LeftRoom is watched replay the
 * monitor sequence.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Silverfish : MonoBehaviour
{
    public static bool isAttacking;
    // Describe the attacking state.
    public static int state;
    public static float state_time;

    public static float fail_time;


    // Start is called before the first frame update
    void Start()
    {
        isAttacking = false;
        state = 0;
        state_time = 0;
        fail_time = 0;
    }

    public void OnAttack()
    {
        isAttacking = true;
        state = 1;
        if (MainRoom.monRoom == MainRoom.MonRoom.LeftRoom)
        {
            MonitorImage.hasInied = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(state <= 0)
        {
            fail_time = 0;
            state_time = 0;
            isAttacking = false;
        }
        if(state >= 3)
        {
            fail_time += Time.deltaTime;
            if(fail_time >= 5)
            {
                MainRoom.failed = true;

                // Load the jumpscare level of Silverfish.
                SceneManager.LoadScene("SilverfishJumpScare");
            }
        }
        else
        {
            state_time += Time.deltaTime;
        }

        if(state_time >= 4.5f)
        {
            state ++;
            state_time = 0;
            if (MainRoom.monRoom == MainRoom.MonRoom.LeftRoom)
            {
                MonitorImage.hasInied = false;
            }
        }



    }
}
