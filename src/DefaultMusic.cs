/*
 * Resets music volume to full by updating both the slider and the stored MainData value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultMusic : MonoBehaviour
{
    public Slider slider;
    public void OnDefaultMusic()
    {
        slider.value = 1f;
        MainData.musicVolume = 1f;
    }
}
