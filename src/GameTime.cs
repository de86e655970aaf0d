using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Night clock: one in-game hour per 60 seconds of play.
/// </summary>
public class GameTime : MonoBehaviour
{
    // Record the time (seconds).
    public static float timer;
    // Record the game hour (0-6; Hour shows 0 as 12).
    public static int hour;
    public static int Hour 
    {
        get
        {
            // Hour 0 is shown as 12, so the night starts at 12 and reaches 6 at 360 s, the victory
            // time.
            if(hour == 0)
            {
                return 12;
            }
            return hour;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
        hour = 0;
    }

    private void FixedUpdate()
    {
        // Inside FixedUpdate Time.deltaTime returns the fixed step, so the clock follows physics
        // steps.
        timer += Time.deltaTime;

        hour = Unity.VisualScripting.ConversionUtility.ConvertTo<int>(timer) / 60;
    }
}
