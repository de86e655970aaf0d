/*
 * Lets the player push the Silverfish attack back one stage, by button or the R key, resetting its
 * timers and playing a sound, but only when its stage is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearStoneButton : MonoBehaviour
{
    public GameObject soundPlayer;
    public AudioClip clip;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            OnClearStoneButtonDown();
        }
    }

    public void OnClearStoneButtonDown()
    {
        if (Silverfish.state >= 1)
        {
            Silverfish.state--;
            Silverfish.state_time = 0;
            Silverfish.fail_time = 0;

            GameObject sp = Instantiate(soundPlayer);
            sp.GetComponent<SoundPlayer>().StartPlaying(clip);
        }
    }
}
