using UnityEngine;
using UnityEngine.UI;

public class MusicChanger : MonoBehaviour
{
    // Used for music changer when out of power.
    public AudioClip musicClip;

    private bool isChanged;

    // Start is called before the first frame update
    void Start()
    {
        isChanged = false;
        GetComponent<AudioSource>().volume = MainData.musicVolume;
    }

    // Update is called once per frame
    void Update()
    {
        // isChanged keeps the clip from restarting every frame after the power runs out.
        if(Power.outOfPower && !isChanged)
        {
            GetComponent<AudioSource>().clip = musicClip;
            GetComponent<AudioSource>().Play();
            isChanged = true;
        }
    }
}
