/*
 * Once MainRoom.victory is set, destroys the monitor, the creature judge and both buttons. It then
 * fades mainVision to opaque over three seconds and loads the Victory scene. The colour is read in
 * Start, so only alpha changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Victory : MonoBehaviour
{
    public Image mainVision;

    private float anim_time;
    private float time_last;

    private float r;
    private float g;
    private float b;

    public GameObject creatureJudge;

    public GameObject monitor;
    public GameObject monitorButton;
    public GameObject pumpkinButton;

    private bool hasDestroyed;

    // Start is called before the first frame update
    void Start()
    {
        anim_time = 0f;
        time_last = 3f;

        r = mainVision.color.r;
        g = mainVision.color.g;
        b = mainVision.color.b;
        hasDestroyed = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (MainRoom.victory)
        {
            // hasDestroyed keeps the Destroy calls from repeating on every frame of the fade.
            if(!hasDestroyed)
            {
                Destroy(monitor);
                Destroy(creatureJudge);
                Destroy(monitorButton);
                Destroy(pumpkinButton);
                hasDestroyed = true;
            }

            anim_time += Time.deltaTime;
            if (anim_time >= time_last)
            {
                mainVision.color = new Color(r, g, b, 1f);

                SceneManager.LoadScene("Victory");
            }
            else
            {
                // Alpha is the elapsed fraction: 1.5 s in gives 0.5.
                mainVision.color = new Color(r, g, b, anim_time / time_last);
            }
        }

    }
}
