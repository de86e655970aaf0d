/*
 * Plays a night by clicks, keys and waits to check the room: the clock and camera size, power
 * drain and what running out does, the doors and their sounds, the room picture and usage for
 * every door combination, how the hood and monitor block other controls, and the monitor's static
 * before a camera picture.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    [Fact]
    public void TheClockCountsHoursAndTheCameraFitsTheScreen()
    {
        Play.Night();
        Assert.Equal("12 AM", Play.Text("Clock"));
        // With the 1920 by 1080 screen the size is 1080 / 1920 * 2.5 = 1.40625.
        Assert.Equal(1080f / 1920f * 2.5f, Camera.main.orthographicSize);
        Game.Wait(60.1f);
        Assert.Equal("1 AM", Play.Text("Clock"));
        // An hour lasts 60 seconds: 60.1 gives 1 AM and 240.1 gives 4 AM.
        Game.Wait(180f);
        Assert.Equal("4 AM", Play.Text("Clock"));
    }

    [Fact]
    public void PowerDrainsByUsageAndRunningOutOpensEverything()
    {
        Play.Night();
        Assert.Equal("99%", Play.Text("PowerShow"));
        Game.Click("LeftDoor");
        Game.Key(KeyCode.W);
        Game.Wait(0.02f);
        Assert.Equal(3, Power.usage);
        Assert.True(Play.Shown("Usage3"));
        // With usage 3, 100 seconds take the display from 99% to 44%, 55 points.
        Game.Wait(100f);
        Assert.Equal("44%", Play.Text("PowerShow"));
        Game.Key(KeyCode.S);
        Play.Until(() => Power.outOfPower, 90f);
        Game.Wait(0.04f);
        Assert.Equal("You have run out of power.", Play.Text("PowerShow"));
        // room8 is the picture for no power, past the eight door pictures room0 to room7.
        Assert.Equal("room8", Play.Room());
        Assert.False(Play.Shown("Usage1"));
        Assert.False(Play.Shown("Monitor") || Play.Shown("MonitorButton") || MainRoom.isMonitor);
        Assert.True(Play.Played("outOfPowerMusic"));
        Game.Click("RightDoor");
        Assert.False(GameObject.Find("LeftDoor").GetComponent<DoorControl>().isClosed);
        Assert.False(GameObject.Find("RightDoor").GetComponent<DoorControl>().isClosed);
    }

    [Fact]
    public void DoorsMoveByClickOrKeyWithTheirSidesSound()
    {
        Play.Night();
        Game.Click("LeftDoor");
        // D closes the right door and W the vent: the vent's sound plays on the plain
        // SoundPlayer(Clone), and clicking Vent next reopens it.
        Game.Key(KeyCode.D);
        Game.Key(KeyCode.W);
        Assert.Contains("sound doorClose volume 0.75 on SoundPlayerL(Clone)", Engine.Events);
        Assert.Contains("sound doorClose volume 0.75 on SoundPlayerR(Clone)", Engine.Events);
        Assert.Contains("sound doorClose volume 0.75 on SoundPlayer(Clone)", Engine.Events);
        Game.Click("Vent");
        Game.Wait(0.02f);
        // Left 4 plus right 2 gives room6 once the vent, worth 1, is open again.
        Assert.Equal("room6", Play.Room());
        Assert.True(Play.Played("doorOpen"));
    }

    [Fact]
    public void EachDoorCombinationHasItsRoomPictureAndUsageStopsAtThree()
    {
        Play.Night();
        string[] doors = { "LeftDoor", "RightDoor", "Vent" };
        for (int combination = 0; combination < 8; combination++)
        {
            int closed = 0;
            for (int i = 0; i < 3; i++)
            {
                // Bit 4 >> i picks left (4), right (2) and vent (1); combination 5, for example,
                // shuts left and vent, shows room5 and gives usage 1 + min(2, 2) = 3.
                bool shut = (combination & (4 >> i)) != 0;
                if (GameObject.Find(doors[i]).GetComponent<DoorControl>().isClosed != shut)
                {
                    Game.Click(doors[i]);
                }
                closed += shut ? 1 : 0;
            }
            Game.Wait(0.02f);
            Assert.Equal("room" + combination, Play.Room());
            Assert.Equal(1 + System.Math.Min(closed, 2), Power.usage);
        }
        Game.Key(KeyCode.S);
        Game.Wait(0.02f);
        Assert.Equal(3, Power.usage);
    }

    [Fact]
    public void TheHoodAndTheMonitorHoldTheDoorsAndTheCreeper()
    {
        Play.Night(creeper: 20);
        Play.Until(() => Creeper.isAttacking, 60f);
        Game.Key(KeyCode.E);
        Game.Click("LeftDoor");
        Game.Click("Creeper");
        Assert.False(GameObject.Find("LeftDoor").GetComponent<DoorControl>().isClosed);
        Assert.True(Creeper.isAttacking);
        Game.Key(KeyCode.E);
        Game.Key(KeyCode.S);
        Game.Key(KeyCode.A);
        // With the monitor open, after S and A, the creeper click is still ignored.
        Game.Click("Creeper");
        Assert.False(GameObject.Find("LeftDoor").GetComponent<DoorControl>().isClosed);
        Assert.True(Creeper.isAttacking);
    }

    [Fact]
    public void TheMonitorShowsStaticThenTheChosenCamera()
    {
        Play.Night();
        Game.Key(KeyCode.S);
        Assert.Contains("animation Monitor on Monitor", Engine.Events);
        Assert.True(Play.Played("monitor"));
        Assert.False(Play.Shown("Pumpkin") || Play.Shown("Pumpkin2"));
        Game.Click("CamLeftRoom");
        Assert.True(Play.Shown("ClearStone"));
        Image screen = GameObject.Find("MonitorImage").GetComponent<Image>();
        Game.Wait(0.1f);
        // Static frames come first, static5 at 0.1 seconds and static1 at 0.26, and the camera
        // picture by 0.56.
        Assert.Equal("static5", screen.sprite.name);
        Game.Wait(0.16f);
        Assert.Equal("static1", screen.sprite.name);
        Assert.True(Play.Played("static"));
        Game.Wait(0.3f);
        Assert.Equal("leftRoom0", screen.sprite.name);
        Game.Click("CamPiping");
        Assert.False(Play.Shown("ClearStone"));
        Game.Wait(0.6f);
        Assert.Equal("piping0", screen.sprite.name);
        Game.Click("MonitorButton");
        Assert.Contains("animation MonitorClose on Monitor", Engine.Events);
        Assert.True(Play.Shown("Pumpkin") && Play.Shown("Pumpkin2"));
    }

    [Fact]
    public void TheHoodLoopsItsSoundUntilLiftedAndHidesTheMonitorButton()
    {
        Play.Night();
        Game.Key(KeyCode.E);
        Assert.Contains("animation PumpkinDown on PumpkinHead", Engine.Events);
        Assert.Contains("sound pumpkinDown volume 0.75 looping on SoundPlayerP(Clone)", Engine.Events);
        Assert.False(Play.Shown("MonitorButton"));
        // S is ignored while the hood is down, so the monitor stays closed.
        Game.Key(KeyCode.S);
        Assert.False(MainRoom.isMonitor);
        Game.Wait(3f);
        // After 3 seconds the hood sound's player is still shown, as the sound loops; lifting the
        // hood removes it.
        Assert.True(Play.Shown("SoundPlayerP(Clone)"));
        Game.Click("Pumpkin");
        Assert.Contains("animation PumpkinUp on PumpkinHead", Engine.Events);
        Assert.False(Play.Shown("SoundPlayerP(Clone)"));
        Assert.True(Play.Shown("MonitorButton"));
        Game.Wait(0.5f);
        Assert.True(Play.Shown("SoundPlayer(Clone)"));
        Game.Wait(0.6f);
        Assert.False(Play.Shown("SoundPlayer(Clone)"));
    }
}
