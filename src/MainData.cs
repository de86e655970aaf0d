/*
 * Holds volumes, creature grades and the night number in static fields that scenes read and write,
 * on a single GameObject kept across scene loads.
 */
using UnityEngine;

public class MainData : MonoBehaviour
{
    /// <summary>
    /// Written by MusicSlider and DefaultMusic; the first instance sets it to 1.
    /// </summary>
    public static float musicVolume;
    public static float soundVolume;
    /// <summary>
    /// Each grade is set by Level or cycled from 0 to 20 by DescriptionShow.
    /// </summary>
    public static int zombieGrade;
    public static int skeletonGrade;
    public static int spiderGrade;
    public static int endermanGrade;
    public static int creeperGrade;
    public static int silverfishGrade;
    public static int night_n;
    private static GameObject existingGameData;
    void Start()
    {
        // This runs in every MainData Start, including a duplicate that is about to be destroyed,
        // so entering a scene that holds another copy resets all grades and night_n to 0.
        zombieGrade = 0;
        skeletonGrade = 0;
        spiderGrade = 0;
        endermanGrade = 0;
        creeperGrade = 0;
        silverfishGrade = 0;
        night_n = 0;
        
        // Only the first MainData survives scene loads; later copies remove themselves, so the
        // volumes keep their adjusted values.
        if (existingGameData != null && existingGameData != this.gameObject)
        {
            Destroy(gameObject);
            return;
        } 
        else
        {
            musicVolume = 1f;
            soundVolume = 0.75f;
            existingGameData = gameObject;
            DontDestroyOnLoad(gameObject);
        }
    }
}
