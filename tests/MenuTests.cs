/*
 * Walks the menus by simulated clicks, slides and waits: buttons load their scenes with a click
 * sound, night buttons and the custom night set the night and the grades, the volume sliders reach
 * the sounds and music, and a jumpscare or surviving to six both lead to a main menu button. Waits
 * are timed to fall just before and after each expected change.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsOpenTheirScenesWithAClick()
    {
        Play.Menu();
        Assert.True(Game.Click("Level"));
        Assert.Equal("Level", Engine.SceneName);
        Assert.True(Play.Played("click"));
        Play.Menu();
        Game.Click("CustomNight");
        Assert.Equal("CustomNight", Engine.SceneName);
        Play.Menu();
        Game.Click("Settings");
        Assert.Equal("Settings", Engine.SceneName);
        Engine.Events.Clear();
        Game.Click("Return");
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.True(Play.Played("click"));
        // Click reports false because the main menu has no Night1 button; the night buttons are in
        // Level.
        Assert.False(Game.Click("Night1"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Play.Menu();
        Game.Click("Quit");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void ANightButtonLoadsTheNightWithItsGrades()
    {
        Play.Menu();
        Game.Click("Level");
        Game.Click("Night3");
        Game.Wait(0.02f);
        Assert.Equal(3, MainData.night_n);
        Assert.Equal("Night 3\n12:00AM", Play.Text("LoaderText"));
        // After 0.02 + 2.9 = 2.92 seconds the scene is still Level, and by 3.06 the night is up,
        // the same 3.06 wait the later tests use.
        Game.Wait(2.9f);
        Assert.Equal("Level", Engine.SceneName);
        Game.Wait(0.14f);
        Assert.Equal("SampleScene", Engine.SceneName);
        Assert.Equal("Night 3", Play.Text("Night"));
        // Night 3 sets fixed percentages per creature, here 8 for the zombie and 3 for the
        // silverfish.
        Assert.Equal(8, CreatureJudge.zombiePercent);
        Assert.Equal(3, CreatureJudge.silverfishPercent);
    }

    [Fact]
    public void CustomNightRaisesGradesAndStartsNightSeven()
    {
        Play.Menu();
        Game.Click("CustomNight");
        Game.Click("Zombie");
        Game.Click("Zombie");
        Game.Click("Creeper");
        Assert.Equal(2, MainData.zombieGrade);
        Assert.Equal("2", Play.Text("ZombieGrade"));
        Assert.Equal("1", Play.Text("CreeperGrade"));
        Assert.StartsWith("苦力怕", Play.Text("Description"));
        MainData.skeletonGrade = 20;
        Game.Click("Skeleton");
        // A grade of 20 wraps to 0 on the next click.
        Assert.Equal(0, MainData.skeletonGrade);
        Game.Click("Ready");
        Game.Wait(3.06f);
        Assert.Equal("Night 7", Play.Text("Night"));
        // In the custom night the percentages equal the chosen grades: zombie 2, creeper 1.
        Assert.Equal(2, CreatureJudge.zombiePercent);
        Assert.Equal(1, CreatureJudge.creeperPercent);
    }

    [Fact]
    public void VolumesReachEverySoundAndTheMusic()
    {
        Play.Menu();
        Game.Click("Settings");
        Game.Slide("MusicSlider", 0.4f);
        Game.Slide("SoundSlider", 0.5f);
        Assert.Equal(0.4f, MainData.musicVolume);
        Assert.Equal(0.5f, MainData.soundVolume);
        Game.Click("DefaultMusic");
        Game.Click("DefaultSound");
        Assert.Equal(1f, MainData.musicVolume);
        Assert.Equal(0.75f, GameObject.Find("SoundSlider").GetComponent<Slider>().value);
        // The sliders sit at the defaults now, so these slides change their values and fire
        // onValueChanged; the slider stays silent on an unchanged value.
        Game.Slide("MusicSlider", 0.4f);
        Game.Slide("SoundSlider", 0.5f);
        Game.Click("Return");
        Assert.Contains("sound click volume 0.5 on SoundPlayer(Clone)", Engine.Events);
        Game.Click("Level");
        Game.Click("Night1");
        Game.Wait(3.06f);
        Assert.Equal(0.4f, GameObject.Find("Music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void AJumpscareReturnsToAMainMenuThatKeepsOnlyTheVolumes()
    {
        Play.Night(creeper: 20);
        Play.Until(() => Engine.SceneName == "CreeperJumpScare", 60f);
        Game.Wait(0.02f);
        Assert.True(Play.Played("creeperScream"));
        // At 1.92 seconds into the scare the MainMenu button is still hidden; by 2.12 it can be
        // clicked.
        Game.Wait(1.9f);
        Assert.False(Play.Shown("MainMenu"));
        Game.Wait(0.2f);
        // Set just before returning, so the checks below show the volume survives while grades and
        // night reset.
        MainData.soundVolume = 0.3f;
        Game.Click("MainMenu");
        Game.Wait(0.04f);
        Assert.Equal("MainMenu", Engine.SceneName);
        Assert.Equal(0, MainData.creeperGrade);
        Assert.Equal(0, MainData.night_n);
        Assert.Equal(0.3f, MainData.soundVolume);
        Assert.Single(Engine.Objects, go => go.name == "MainData");
    }

    [Fact]
    public void SurvivingUntilSixBringsTheVictoryScene()
    {
        Play.Night();
        Game.Wait(359f);
        Assert.Equal("5 AM", Play.Text("Clock"));
        // Victory comes within 1.2 seconds after 359, near 360 seconds: six hours of 60 seconds
        // each.
        Play.Until(() => MainRoom.victory, 1.2f);
        Game.Wait(0.02f);
        Assert.False(Play.Shown("Panel") || Play.Shown("Music") || Play.Shown("Monitor") || Play.Shown("MonitorButton") || Play.Shown("Pumpkin"));
        Game.Wait(1.5f);
        Assert.InRange(GameObject.Find("MainVision").GetComponent<Image>().color.a, 0.45f, 0.55f);
        Play.Until(() => Engine.SceneName == "Victory", 1.6f);
        // The main menu button appears between 4.9 and 5.1 seconds into the Victory scene, and
        // Time2 only later, with 6 AM.
        Game.Wait(4.9f);
        Assert.False(Play.Shown("MainMenu"));
        Game.Wait(0.2f);
        Assert.True(Play.Shown("MainMenu"));
        Assert.False(Play.Shown("Time2"));
        Game.Wait(0.5f);
        Assert.Equal("6 AM", Play.Text("Time2"));
    }
}
