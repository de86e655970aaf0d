/*
 * Label that shows one creature's current grade from MainData, with the creature picked by
 * creatureType in the inspector. It refreshes every frame, so presses handled by DescriptionShow
 * appear at once.
 */
using UnityEngine;
using TMPro;

public class GradeShow : MonoBehaviour
{
    TextMeshProUGUI tmp;
    /// <summary>
    /// Values 0 to 5 each pick one creature. None matches no case, so the label keeps whatever text
    /// it had.
    /// </summary>
    public enum CreatureType {None = -1, Zombie = 0, Skeleton = 1, Spider = 2, Enderman = 3, Creeper = 4, Silverfish = 5}
    public CreatureType creatureType; 
    void Start()
    {
        tmp = GetComponent<TextMeshProUGUI>();
    }

    void Update()
    {
        switch (creatureType)
        {
            case CreatureType.Zombie:
                tmp.text = MainData.zombieGrade.ToString();
                break;

            case CreatureType.Skeleton:
                tmp.text = MainData.skeletonGrade.ToString();
                break;

            case CreatureType.Spider:
                tmp.text = MainData.spiderGrade.ToString();
                break;

            case CreatureType.Enderman:
                tmp.text = MainData.endermanGrade.ToString();
                break;

            case CreatureType.Creeper:
                tmp.text = MainData.creeperGrade.ToString();
                break;

            case CreatureType.Silverfish:
                tmp.text = MainData.silverfishGrade.ToString();
                break;
        }
    }
}
