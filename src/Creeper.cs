/*
 * Shows the Creeper image at a random spot, fading in over five seconds. Clicking it in time hides
 * it again; otherwise the game is marked failed and the Creeper jumpscare loads. CreatureJudge
 * calls OnAttack and stops rolling while the static isAttacking stays true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Creeper : MonoBehaviour
{
    private Image sprite;
    private float r;
    private float g;
    private float b;

    public static bool isAttacking;
    private float failTime;

    private RectTransform rt;

    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<Image>();
        r = sprite.color.r;
        g = sprite.color.g;
        b = sprite.color.b;
        sprite.color = new Color(r, g, b, 0f);

        isAttacking = false;
        failTime = 0f;

        rt = GetComponent<RectTransform>();
    }

    public void OnAttack()
    {
        // Int Random.Range gives whole offsets from -600 to 599 across and from -250 to 249 up and
        // down.
        float x = Random.Range(-600, 600);
        float y = Random.Range(-250, 250);
        rt.anchoredPosition = new Vector2(x, y);

        sprite.color = new Color(r, g, b, 0f);
        isAttacking = true;
    }

    public void OnCreeperClick()
    {
        // Clicks do nothing while the pumpkin is on or the monitor is up.
        if (MainRoom.hasPumpkinEffect == false && MainRoom.isMonitor == false)
        {
            isAttacking = false;
            failTime = 0f;
            sprite.color = new Color(r, g, b, 0f);

            // Parks the image far outside the view until the next OnAttack places it again.
            rt.anchoredPosition = new Vector2(0, 10000);
        }
    }

    private void FixedUpdate()
    {
        if (isAttacking)
        {
            failTime += Time.fixedDeltaTime;

            if (failTime > 5f)
            {
                MainRoom.failed = true;

                // Load the jumpscare scene.
                SceneManager.LoadScene("CreeperJumpScare");
            }
            else
            {
                // Alpha is the elapsed fraction of five seconds: at 2.5 s the image is half
                // opaque.
                sprite.color = new Color(r, g, b, failTime / 5f);
            }
        }
    }
}
