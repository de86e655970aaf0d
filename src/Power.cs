/*
 * Keeps the shared power store. FixedUpdate subtracts usage, which MainRoom sets each frame, from
 * 26,999 and sets outOfPower at zero. PowerNow is a whole percent: 26,999 / 270 gives 99 at the
 * start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Power : MonoBehaviour
{
    public static int power;
    public static int usage;
    public static bool outOfPower;

    public static int PowerNow
    {
        get
        {
            return power / 270;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        power = 100 * 270 - 1;
        usage = 1;
        outOfPower = false;
    }

    private void FixedUpdate()
    {
        power -= usage;
        if(power <= 0)
        {
            power = 0;
            outOfPower = true;
        }
    }
}
