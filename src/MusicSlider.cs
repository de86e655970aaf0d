/*
 * Binds the music slider to MainData.musicVolume by loading the stored value at start and writing
 * it back on each change.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSlider : MonoBehaviour
{
    public Slider slider;
    void Start()
    {
        slider = GetComponent<Slider>();
        slider.value = MainData.musicVolume;
    }
    public void OnMusicSliderChange()
    {
        MainData.musicVolume = slider.value;
    }
}
