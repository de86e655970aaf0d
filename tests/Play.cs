/*
 * Drives the game from outside as a player would: Menu starts it, Night opens a graded night and
 * checks that the scene loaded, Until advances frames in game time, and the rest read text, the
 * room sprite, logged sounds and objects.
 */
using System;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game as the start joins it: typed clicks, keys, slides and waits in game time.
public static class Play
{
    public static void Menu()
    {
        Game.Start(7);
    }

    // A custom night with these grades, from MainMenu through CustomNight's Ready and the Loader.
    public static void Night(int zombie = 0, int skeleton = 0, int spider = 0, int enderman = 0, int creeper = 0, int silverfish = 0)
    {
        Menu();
        Game.Click("CustomNight");
        // Grades are written between the two clicks, once the custom night screen is open and
        // before Ready is pressed.
        MainData.zombieGrade = zombie;
        MainData.skeletonGrade = skeleton;
        MainData.spiderGrade = spider;
        MainData.endermanGrade = enderman;
        MainData.creeperGrade = creeper;
        MainData.silverfishGrade = silverfish;
        Game.Click("Ready");
        Game.Wait(3.06f);
        Assert.Equal("SampleScene", Engine.SceneName);
    }

    public static void Until(Func<bool> condition, float seconds)
    {
        // The condition is checked before each frame, so one already true costs no frames;
        // otherwise the test fails once the steps taken reach the limit.
        for (float waited = 0f; !condition(); waited += Engine.FrameTime)
        {
            Assert.True(waited < seconds, "not reached in " + seconds + " s");
            Engine.Step();
        }
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<TextMeshProUGUI>().text;
    }

    public static string Room()
    {
        return GameObject.Find("MainRoom").GetComponent<SpriteRenderer>().sprite.name;
    }

    public static bool Played(string clip)
    {
        // The trailing space stops clip "Door" from matching an event for "DoorOpen".
        return Engine.Events.Exists(e => e.StartsWith("sound " + clip + " "));
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name) != null;
    }
}
