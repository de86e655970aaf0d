/*
 * Binds the sound slider to MainData.soundVolume by loading the stored value at start and writing
 * it back on each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundSlider : MonoBehaviour
{
    public Slider slider;
    void Start()
    {
        slider = GetComponent<Slider>();
        slider.value = MainData.soundVolume;
    }
    public void OnSoundSliderChange()
    {
        MainData.soundVolume = slider.value;
    }
}
