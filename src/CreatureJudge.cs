/*
 * Rolls at fixed intervals whether each creature starts an attack, using chances in percent copied
 * from MainData when the scene starts. While a creature's static isAttacking is false, its timer
 * adds up frame time. When the timer reaches that creature's interval, one roll is made and the
 * timer restarts, whether or not the roll hit. The intervals are 3 s for Creeper and Silverfish, 5
 * s for Skeleton, 1 s for Zombie and 2.5 s for Spider. No timer runs during an attack, so a new
 * roll waits until the creature clears its own flag. The Enderman has no timer here and is rolled
 * only through EndermanJudge.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CreatureJudge : MonoBehaviour
{
    public float creeperTimer;
    /// <summary>
    /// Attack chances in percent, copied from MainData in Start.
    /// </summary>
    public static int creeperPercent;

    public static int endermanPercent;

    public float silverfishTimer;
    public static int silverfishPercent;

    public float skeletonTimer;
    public static int skeletonPercent;

    public float zombieTimer;
    public static int zombiePercent;

    public float spiderTimer;
    public static int spiderPercent;

    public Creeper creeper;
    public Enderman enderman;
    public Silverfish silverfish;
    public Skeleton skeleton;
    public Zombie zombie;
    public Spider spider;

    void Start()
    {
        creeperTimer = 0;
        silverfishTimer = 0;
        skeletonTimer = 0;
        zombieTimer = 0;
        spiderTimer = 0;

        creeperPercent = MainData.creeperGrade;
        endermanPercent = MainData.endermanGrade;
        silverfishPercent = MainData.silverfishGrade;
        skeletonPercent = MainData.skeletonGrade;
        zombiePercent = MainData.zombieGrade;
        spiderPercent = MainData.spiderGrade;
    }

    void Update()
    {
        if (Creeper.isAttacking == false)
        {
            creeperTimer += Time.deltaTime;
            if (creeperTimer >= 3f)
            {
                // Random.Range with int bounds excludes the upper bound, so the roll is 1 to 99. A
                // percent of 30 hits on 30 of 99 values, 0 never hits, and 99 or more always hits.
                if (Random.Range(1, 100) <= creeperPercent)
                {
                    creeper.OnAttack();
                }
                // Reset even on a miss, so each creature gets one roll per interval.
                creeperTimer = 0;
            }
        }
        if (Silverfish.isAttacking == false)
        {
            silverfishTimer += Time.deltaTime;
            if (silverfishTimer >= 3f)
            {
                if (Random.Range(1, 100) <= silverfishPercent)
                {
                    silverfish.OnAttack();
                }
                silverfishTimer = 0;
            }
        }
        if (Skeleton.isAttacking == false)
        {
            skeletonTimer += Time.deltaTime;
            if (skeletonTimer >= 5f)
            {
                if (Random.Range(1, 100) <= skeletonPercent)
                {
                    skeleton.OnAttack();
                }
                skeletonTimer = 0;
            }
        }
        if (Zombie.isAttacking == false)
        {
            zombieTimer += Time.deltaTime;
            if (zombieTimer >= 1f)
            {
                if (Random.Range(1, 100) <= zombiePercent)
                {
                    zombie.OnAttack();
                }
                zombieTimer = 0;
            }
        }
        if (Spider.isAttacking == false)
        {
            spiderTimer += Time.deltaTime;
            if (spiderTimer >= 2.5f)
            {
                if (Random.Range(1, 100) <= spiderPercent)
                {
                    spider.OnAttack();
                }
                spiderTimer = 0;
            }
        }
    }

    /// <summary>
    /// Same roll as the timed creatures, made once per call.
    /// </summary>
    public void EndermanJudge()
    {
        if (Random.Range(1, 100) <= endermanPercent)
        {
            enderman.OnAttack();
        }
    }
}
