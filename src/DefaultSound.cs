/*
 * Resets sound volume to 0.75, the same value MainData sets at first startup.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultSound : MonoBehaviour
{
    public Slider slider;
    public void OnDefaultSound()
    {
        slider.value = 0.75f;
        MainData.soundVolume = 0.75f;
    }
}
