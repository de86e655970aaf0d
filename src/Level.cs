/*
 * Level-select button that copies its inspector-set night number and six creature grades into
 * MainData, plays the click clip on a persistent SoundPlayer, then spawns the loader prefab.
 */
using UnityEngine;
using TMPro; 

public class Level : MonoBehaviour
{
    public int zombieGrade;
    public int skeletonGrade;
    public int spiderGrade;
    public int endermanGrade;
    public int creeperGrade;
    public int silverfishGrade;
    public int night_n;

    public GameObject loader;

    public GameObject soundPlayer;
    public AudioClip clip;

    public void OnLevelButtonDown()
    {
        // MainData's fields are static, so these values outlive the scene change and reach readers
        // such as GameSceneLoad and NightShow.
        MainData.night_n = night_n;
        MainData.zombieGrade = zombieGrade;
        MainData.skeletonGrade = skeletonGrade;
        MainData.spiderGrade = spiderGrade;
        MainData.endermanGrade = endermanGrade;
        MainData.creeperGrade = creeperGrade;
        MainData.silverfishGrade = silverfishGrade;
        GameObject soundGenerator =  Instantiate(soundPlayer);
        SoundPlayer player = soundGenerator.GetComponent<SoundPlayer>();
        player.StartPlaying(clip);
        DontDestroyOnLoad(player.gameObject);
        Instantiate(loader);
    }
}
