/*
 * Makes the Enderman image fully visible for a random 1 to 3.5 seconds. When that time runs out,
 * the pumpkin being on hides the image and plays clip. Otherwise the game is marked failed and the
 * Enderman jumpscare loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Enderman : MonoBehaviour
{
    private Image sprite;
    private float r;
    private float g;
    private float b;

    public static bool isAttacking;
    private float failTime;
    private float attackTime;

    public GameObject soundPlayer;
    public AudioClip clip;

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
        attackTime = 0f;
    }

    public void OnAttack()
    {
        sprite.color = new Color(r, g, b, 1f);
        // The pumpkin state is checked only at the frame this time runs out. Wearing it earlier
        // and taking it off before then does not help.
        attackTime = Random.Range(1f, 3.5f);

        isAttacking = true;
    }

    private void Update()
    {
        if(isAttacking)
        {
            failTime += Time.deltaTime;
            if (failTime >= attackTime)
            {
                if (MainRoom.hasPumpkinEffect)
                {
                    isAttacking = false;
                    failTime = 0f;
                    // failTime must be cleared here because OnAttack leaves it as it is.
                    attackTime = 0;
                    sprite.color = new Color(r, g, b, 0f);

                    GameObject sp = Instantiate(soundPlayer);
                    sp.GetComponent<SoundPlayer>().StartPlaying(clip);
                }
                else
                {
                    MainRoom.failed = true;

                    // Load the jumpscare scene for Enderman.
                    SceneManager.LoadScene("EndermanJumpScare");
                }
            }
        }
    }
}
