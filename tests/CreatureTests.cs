/*
 * Plays nights through simulated keys, clicks and waits to check the creatures: with no grades
 * none attacks, and a graded one is held off only by its own defence, such as the door on its
 * side, the vent, the hood or a click, and most otherwise reach their jumpscare scene. Steps read
 * the creatures' static fields and the engine's event log, so their order matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CreatureTests
{
    /// <summary>
    /// Each try presses S twice, opening and closing the monitor, until the enderman attacks; more
    /// than 100 tries fails the test.
    /// </summary>
    private static void CloseTheMonitorUntilTheEndermanComes()
    {
        for (int tries = 0; !Enderman.isAttacking; tries++)
        {
            Assert.True(tries < 100, "no enderman in 100 closes");
            Game.Key(KeyCode.S);
            Game.Key(KeyCode.S);
        }
    }

    [Fact]
    public void CreaturesRollOnlyAgainstTheirGrades()
    {
        Play.Night();
        for (int i = 0; i < 20; i++)
        {
            Game.Key(KeyCode.S);
            Game.Key(KeyCode.S);
            Game.Wait(3f);
        }
        Assert.False(Creeper.isAttacking || Enderman.isAttacking || Silverfish.isAttacking || Skeleton.isAttacking || Spider.isAttacking || Zombie.isAttacking);
        // Raising only the creeper's grade to 20 must make it, and no other creature, attack
        // within a minute.
        Play.Night(creeper: 20);
        Play.Until(() => Creeper.isAttacking, 60f);
        Assert.False(Enderman.isAttacking || Silverfish.isAttacking || Skeleton.isAttacking || Spider.isAttacking || Zombie.isAttacking);
    }

    [Fact]
    public void TheZombieIsHeldOnlyByTheDoorOnItsSide()
    {
        Play.Night(zombie: 20);
        Play.Until(() => Zombie.state >= 3, 60f);
        // dir 0 means the left side and any other value the right; side[0] then names the sound
        // player, so Left gives SoundPlayerL(Clone).
        string side = Zombie.dir == 0 ? "Left" : "Right";
        Assert.Contains("sound zombieStep volume 0.75 on SoundPlayer" + side[0] + "(Clone)", Engine.Events);
        Game.Click(side + "Door");
        Play.Until(() => !Zombie.isAttacking, 6f);
        Assert.True(Play.Played("zombieBlocked"));
        Game.Click(side + "Door");
        Play.Until(() => Zombie.state >= 3, 60f);
        // dir is read again here, so the click goes to the door opposite the new attack, which
        // must not stop the jumpscare.
        Game.Click(Zombie.dir == 0 ? "RightDoor" : "LeftDoor");
        Play.Until(() => Engine.SceneName == "ZombieJumpScare", 6f);
    }

    [Fact]
    public void TheSkeletonShootsFromASideAndOnlyThatDoorHoldsIt()
    {
        Play.Night(skeleton: 20);
        Play.Until(() => Play.Played("skeletonShot"), 120f);
        string side = Skeleton.dir == 0 ? "Left" : "Right";
        Assert.Contains("sound skeletonShot volume 0.75 on SoundPlayer" + side[0] + "(Clone)", Engine.Events);
        Game.Click(side + "Door");
        Play.Until(() => !Skeleton.isAttacking, 4f);
        Assert.True(Play.Played("skeletonBlocked"));
        Game.Click(side + "Door");
        // Empties the event log so the next wait for skeletonShot cannot be met by the shot
        // already recorded.
        Engine.Events.Clear();
        Play.Until(() => Play.Played("skeletonShot"), 120f);
        Game.Click(Skeleton.dir == 0 ? "RightDoor" : "LeftDoor");
        Play.Until(() => Engine.SceneName == "SkeletonJumpScare", 4f);
    }

    [Fact]
    public void TheSpiderCrawlsTheVentAndOnlyTheShutVentHoldsIt()
    {
        Play.Night(spider: 20);
        Play.Until(() => Spider.state >= 3, 60f);
        Assert.True(Play.Played("spider1") && Play.Played("spider2") && Play.Played("spider3"));
        Game.Click("Vent");
        Play.Until(() => !Spider.isAttacking, 6f);
        Assert.True(Play.Played("spiderBlocked"));
        Game.Click("Vent");
        Play.Until(() => Engine.SceneName == "SpiderJumpScare", 60f);
    }

    [Fact]
    public void TheEndermanComesAsTheMonitorClosesAndOnlyTheHoodHoldsIt()
    {
        Play.Night(enderman: 20);
        CloseTheMonitorUntilTheEndermanComes();
        // The enderman's image is fully opaque while it attacks and fully clear once the hood has
        // sent it away.
        Assert.Equal(1f, GameObject.Find("Enderman").GetComponent<Image>().color.a);
        Game.Key(KeyCode.E);
        Play.Until(() => !Enderman.isAttacking, 3.6f);
        Assert.True(Play.Played("endermanLeave"));
        Assert.Equal(0f, GameObject.Find("Enderman").GetComponent<Image>().color.a);
        Game.Key(KeyCode.E);
        CloseTheMonitorUntilTheEndermanComes();
        Play.Until(() => Engine.SceneName == "EndermanJumpScare", 3.6f);
    }

    [Fact]
    public void AClickWithinFiveSecondsRemovesTheCreeper()
    {
        Play.Night(creeper: 20);
        Play.Until(() => Creeper.isAttacking, 60f);
        GameObject creeper = GameObject.Find("Creeper");
        Vector2 spot = creeper.GetComponent<RectTransform>().anchoredPosition;
        Assert.InRange(spot.x, -600f, 599f);
        Assert.InRange(spot.y, -250f, 249f);
        Game.Wait(2.5f);
        // Halfway through the five-second window, 2.5 of 5 seconds, the creeper's alpha must be
        // near 0.5, so it fades in with elapsed time.
        Assert.InRange(creeper.GetComponent<Image>().color.a, 0.49f, 0.51f);
        Game.Click("Creeper");
        Assert.False(Creeper.isAttacking);
        Assert.Equal(0f, creeper.GetComponent<Image>().color.a);
        Assert.Equal(10000f, creeper.GetComponent<RectTransform>().anchoredPosition.y);
    }

    [Fact]
    public void ClearingStonesPushesTheSilverfishBack()
    {
        Play.Night(silverfish: 20);
        Game.Key(KeyCode.S);
        Game.Click("CamLeftRoom");
        Game.Click("ClearStone");
        Assert.False(Play.Played("clearStone"));
        Play.Until(() => Silverfish.state == 3, 60f);
        Game.Wait(4.5f);
        // 4.5 seconds into state 3, a clear drops the silverfish back to state 2 with its sound.
        Game.Click("ClearStone");
        Assert.Equal(2, Silverfish.state);
        Assert.True(Play.Played("clearStone"));
        Game.Wait(3f);
        Game.Key(KeyCode.R);
        Assert.Equal(1, Silverfish.state);
        Assert.Equal("SampleScene", Engine.SceneName);
        Play.Until(() => Silverfish.state == 3, 10f);
        // From state 3 the jumpscare must come between 4.9 and 5.1 seconds later: still
        // SampleScene after 4.9, the scare within 0.2 more.
        Game.Wait(4.9f);
        Assert.Equal("SampleScene", Engine.SceneName);
        Play.Until(() => Engine.SceneName == "SilverfishJumpScare", 0.2f);
    }
}
