/*
 * Registers a builder for each scene name the scripts load, wires every script's fields to its
 * objects, clips and prefabs, and turns single actions into engine frames. Start builds the shared
 * sound and loader prefabs, then loads and steps the main menu. Each builder runs later, inside
 * Engine.LoadScene and before that load wakes the new objects, so every field set here is in place
 * when Awake runs. Click, Key, Slide and Wait each drive one or more Engine.Step calls, and Show
 * reads back what the active objects display, in creation order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds in code the scenes the scripts load by name, with blank placeholder art
/// and silent sounds, and turns clicks, keys, slides and waits into frames of the engine stand-in.
/// </summary>
public static class Game
{
    // Zombie, skeleton, spider, enderman, creeper and silverfish grades of nights 1 to 6.
    private static readonly int[,] nightGrades =
    {
        { 3, 0, 2, 0, 0, 0 },
        { 5, 3, 4, 2, 2, 0 },
        { 8, 5, 6, 4, 4, 3 },
        { 10, 8, 8, 6, 6, 5 },
        { 13, 10, 11, 9, 8, 8 },
        { 16, 14, 14, 12, 12, 11 },
    };

    /// <summary>
    /// Shared prefabs: MakePrefab takes them out of the scene list, so no load destroys them, and
    /// the builders hand them to scripts as fields; the P player carries SoundPlayerP instead of
    /// SoundPlayer.
    /// </summary>
    private static GameObject soundPlayer;
    private static GameObject soundPlayerL;
    private static GameObject soundPlayerR;
    private static GameObject soundPlayerP;
    private static GameObject loader;
    /// <summary>
    /// Made once in Start and shared by every menu button, while Sound makes a fresh clip for each
    /// other use.
    /// </summary>
    private static AudioClip click;

    public static void Start(int seed)
    {
        // Reset marks any objects of an earlier run destroyed and empties the engine's queues
        // before anything new is built.
        Engine.Reset(seed);
        Engine.Scenes["MainMenu"] = MainMenuScene;
        Engine.Scenes["Level"] = LevelScene;
        Engine.Scenes["CustomNight"] = CustomNightScene;
        Engine.Scenes["Settings"] = SettingsScene;
        Engine.Scenes["SampleScene"] = SampleScene;
        Engine.Scenes["Victory"] = VictoryScene;
        foreach (string creature in new[] { "Creeper", "Enderman", "Silverfish", "Skeleton", "Spider", "Zombie" })
        {
            // foreach gives each iteration its own creature variable, so each lambda builds the
            // scare for its own name, e.g. SpiderJumpScare builds with Spider.
            Engine.Scenes[creature + "JumpScare"] = () => JumpScareScene(creature);
        }

        // The prefabs are made before the first load because LoadScene kills every object still in
        // the scene list.
        soundPlayer = SoundPrefab<SoundPlayer>("SoundPlayer");
        soundPlayerL = SoundPrefab<SoundPlayer>("SoundPlayerL");
        soundPlayerR = SoundPrefab<SoundPlayer>("SoundPlayerR");
        soundPlayerP = SoundPrefab<SoundPlayerP>("SoundPlayerP");
        // The LoaderText child leaves the scene list with its parent because MakePrefab walks the
        // whole tree.
        loader = Make("Loader");
        loader.AddComponent<GameSceneLoad>();
        Text("LoaderText", loader);
        Engine.MakePrefab(loader);
        click = Sound("click");

        // LoadScene runs MainMenuScene and wakes its objects; the Step after it runs their Start
        // and first updates, so the menu is live before the first command.
        Engine.LoadScene("MainMenu");
        Engine.Step();
    }

    /// <summary>
    /// Clicks the active button of that name during the next frame; false when none is clickable.
    /// </summary>
    public static bool Click(string name)
    {
        // Engine.Objects is in creation order and holds no prefabs; requiring a Button skips
        // same-named objects without one, and activeInHierarchy skips buttons under an inactive
        // parent.
        GameObject target = Engine.Objects.Find(go => go.name == name && go.activeInHierarchy && go.GetComponent<Button>() != null);
        if (target == null)
        {
            return false;
        }
        // The handler runs inside this frame, so the scripts' Update in the same frame already
        // sees its effect.
        Engine.Step(target.GetComponent<Button>().onClick);
        return true;
    }

    public static void Key(KeyCode key)
    {
        // The key counts as down for this one Step only, since Step clears every pressed key at
        // its end.
        Engine.Press(key);
        Engine.Step();
    }

    public static bool Slide(string name, float value)
    {
        // GameObject.Find takes the first active object of that name, so an earlier same-named
        // object without a Slider makes this return false even if a slider follows.
        GameObject target = GameObject.Find(name);
        if (target == null || target.GetComponent<Slider>() == null)
        {
            return false;
        }
        // The value is set during the frame's input phase, as a click is.
        Engine.Step(() => target.GetComponent<Slider>().value = value);
        return true;
    }

    public static void Wait(float seconds)
    {
        // The count rounds to the nearest whole frame: 1 s gives 50 Steps, 0.5 s gives 25, and a
        // negative or very short wait such as 0.005 s gives none.
        for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--)
        {
            Engine.Step();
        }
    }

    public static string Show()
    {
        // The first line names the scene, then one line per shown part of each active object, and
        // last the clickable list, with no trailing newline.
        StringBuilder shown = new StringBuilder("scene " + Engine.SceneName + "\n");
        List<string> clickable = new List<string>();
        foreach (GameObject go in Engine.Objects)
        {
            if (!go.activeInHierarchy)
            {
                continue;
            }
            TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
            if (text != null && text.text != null)
            {
                // Newlines become a backslash and n so each text stays on one output line.
                shown.AppendLine("text " + go.name + ": " + text.text.Replace("\n", "\\n"));
            }
            Image image = go.GetComponent<Image>();
            if (image != null)
            {
                // Only objects that also carry a RectTransform, such as the creeper picture,
                // report an anchored position.
                RectTransform rect = go.GetComponent<RectTransform>();
                // A picture without a sprite, such as MonitorImage or MainVision, prints as blank;
                // MainVision starts at alpha 0.
                shown.AppendLine("picture " + go.name + ": " + (image.sprite == null ? "blank" : image.sprite.name) + " alpha " + Number(image.color.a)
                    + (rect == null ? "" : " at " + Number(rect.anchoredPosition.x) + ", " + Number(rect.anchoredPosition.y)));
            }
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.sprite != null)
            {
                shown.AppendLine("picture " + go.name + ": " + sprite.sprite.name);
            }
            Slider slider = go.GetComponent<Slider>();
            if (slider != null)
            {
                shown.AppendLine("slider " + go.name + ": " + Number(slider.value));
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying)
            {
                shown.AppendLine("playing " + audio.Describe(audio.volume));
            }
            if (go.GetComponent<Button>() != null)
            {
                // Every active object with a Button is listed whatever its handler does now; Click
                // accepts exactly this set by name.
                clickable.Add(go.name);
            }
        }
        return shown.Append("clickable: " + string.Join(" ", clickable)).ToString();
    }

    private static void MainMenuScene()
    {
        Make("MainData").AddComponent<MainData>();
        LevelButton level = Clickable<LevelButton>("Level", b => b.OnLevelButtonDown);
        level.soundPlayer = soundPlayer;
        level.clip = click;
        CustomNightButton customNight = Clickable<CustomNightButton>("CustomNight", b => b.OnCustomNightButtonDown);
        customNight.soundPlayer = soundPlayer;
        customNight.clip = click;
        SettingsButton settings = Clickable<SettingsButton>("Settings", b => b.OnSettingsButtonDown);
        settings.soundPlayer = soundPlayer;
        settings.clip = click;
        Clickable<QuitGameButton>("Quit", b => b.OnQuitGameButtonDown);
    }

    private static void LevelScene()
    {
        // Night n reads row n-1 of nightGrades; e.g. Night3 gets zombie 8, skeleton 5, spider 6,
        // enderman 4, creeper 4 and silverfish 3.
        for (int n = 1; n <= 6; n++)
        {
            Level level = Clickable<Level>("Night" + n, b => b.OnLevelButtonDown);
            level.night_n = n;
            level.zombieGrade = nightGrades[n - 1, 0];
            level.skeletonGrade = nightGrades[n - 1, 1];
            level.spiderGrade = nightGrades[n - 1, 2];
            level.endermanGrade = nightGrades[n - 1, 3];
            level.creeperGrade = nightGrades[n - 1, 4];
            level.silverfishGrade = nightGrades[n - 1, 5];
            level.loader = loader;
            level.soundPlayer = soundPlayer;
            level.clip = click;
        }
    }

    private static void CustomNightScene()
    {
        DescriptionShow description = Make("DescriptionShow").AddComponent<DescriptionShow>();
        description.tmp = Text("Description");
        // These handlers ignore the Button passed in and bind to the single DescriptionShow, so
        // all six buttons write to the same Description text.
        Clickable<Button>("Zombie", b => description.OnZombieShow);
        Clickable<Button>("Skeleton", b => description.OnSkeletonShow);
        Clickable<Button>("Spider", b => description.OnSpiderShow);
        Clickable<Button>("Enderman", b => description.OnEndermanShow);
        Clickable<Button>("Creeper", b => description.OnCreeperShow);
        Clickable<Button>("Silverfish", b => description.OnSilverfishShow);
        // Walks the enum values from Zombie up to Silverfish, naming each text after its value,
        // e.g. ZombieGrade.
        for (GradeShow.CreatureType type = GradeShow.CreatureType.Zombie; type <= GradeShow.CreatureType.Silverfish; type++)
        {
            Text(type + "Grade").gameObject.AddComponent<GradeShow>().creatureType = type;
        }
        ReadyButton ready = Clickable<ReadyButton>("Ready", b => b.OnReadyButtonDown);
        ready.loader = loader;
        ready.soundPlayer = soundPlayer;
        ready.clip = click;
    }

    private static void SettingsScene()
    {
        Slider music = Make("MusicSlider").AddComponent<Slider>();
        // Each slider's change handler is bound to a script on the slider's own object; the two
        // Default buttons below receive the slider itself.
        music.onValueChanged = music.gameObject.AddComponent<MusicSlider>().OnMusicSliderChange;
        Slider sound = Make("SoundSlider").AddComponent<Slider>();
        sound.onValueChanged = sound.gameObject.AddComponent<SoundSlider>().OnSoundSliderChange;
        Clickable<DefaultMusic>("DefaultMusic", b => b.OnDefaultMusic).slider = music;
        Clickable<DefaultSound>("DefaultSound", b => b.OnDefaultSound).slider = sound;
        SettingReturn back = Clickable<SettingReturn>("Return", b => b.OnReturnButtonDown);
        back.soundPlayer = soundPlayer;
        back.clip = click;
    }

    private static void SampleScene()
    {
        Make("Main Camera").AddComponent<Camera>().gameObject.AddComponent<CameraManager>();

        GameObject roomObject = Make("MainRoom");
        roomObject.AddComponent<SpriteRenderer>();
        MainRoom room = roomObject.AddComponent<MainRoom>();
        // Art gives nine sprites named room0 to room8.
        room.sprites = Art("room", 9);
        room.doors = new List<DoorControl>();
        string[] doorNames = { "LeftDoor", "RightDoor", "Vent" };
        KeyCode[] doorKeys = { KeyCode.A, KeyCode.D, KeyCode.W };
        // Door i pairs doorNames[i] with doorKeys[i]: 0 is LeftDoor on A, 1 RightDoor on D, 2 Vent
        // on W, and room.doors keeps that index order.
        for (int i = 0; i < 3; i++)
        {
            DoorControl door = Clickable<DoorControl>(doorNames[i], b => b.OnDoorButtonDown);
            door.doorIndex = i;
            door.doorKey = doorKeys[i];
            door.soundPlayerL = soundPlayerL;
            door.soundPlayerR = soundPlayerR;
            door.soundPlayer = soundPlayer;
            door.open = Sound("doorOpen");
            door.close = Sound("doorClose");
            room.doors.Add(door);
        }

        Make("Power").AddComponent<Power>();
        GameObject panel = Make("Panel");
        // The power, usage, clock and night readouts are children of Panel, so while Panel is
        // inactive Show skips them.
        Text("PowerShow", panel).gameObject.AddComponent<PowerShow>();
        UsageShow usage = Make("Usage", panel).AddComponent<UsageShow>();
        usage.usageShower = new List<GameObject>();
        for (int i = 1; i <= 3; i++)
        {
            usage.usageShower.Add(Picture("Usage" + i, "usage", usage.gameObject).gameObject);
        }
        Text("Clock", panel).gameObject.AddComponent<GameTimeShow>();
        Text("Night", panel).gameObject.AddComponent<NightShow>();
        room.panel = panel;
        Make("GameTime").AddComponent<GameTime>();

        AudioSource music = Make("Music").AddComponent<AudioSource>();
        music.clip = Sound("nightMusic");
        music.loop = true;
        music.playOnAwake = true;
        music.gameObject.AddComponent<MusicChanger>().musicClip = Sound("outOfPowerMusic");
        room.musicPlayer = music.gameObject;

        GameObject monitor = Make("Monitor");
        monitor.AddComponent<Animation>();
        // MonitorImage and the five camera buttons are children of Monitor, so they are shown and
        // clickable only while Monitor is active.
        MonitorImage monitorImage = Picture("MonitorImage", null, monitor).gameObject.AddComponent<MonitorImage>();
        monitorImage.sprites = Art("static", 6);
        monitorImage.leftPass = Art("leftPass", 4);
        monitorImage.rightPass = Art("rightPass", 4);
        monitorImage.piping = Art("piping", 4);
        monitorImage.leftRoom = Art("leftRoom", 4);
        monitorImage.rightRoom = Art("rightRoom", 2);
        monitorImage.soundPlayer = soundPlayer;
        monitorImage.clip = Sound("static");
        ClearStoneButton clearStone = Clickable<ClearStoneButton>("ClearStone", b => b.OnClearStoneButtonDown);
        clearStone.soundPlayer = soundPlayer;
        clearStone.clip = Sound("clearStone");
        // ClearStone starts inactive, so Click refuses it until a script activates it; every
        // camera button holds a reference to it.
        clearStone.gameObject.SetActive(false);
        string[] cameras = { "CamLeftPass", "CamRightPass", "CamPiping", "CamLeftRoom", "CamRightRoom" };
        for (int i = 0; i < cameras.Length; i++)
        {
            MonitorChange change = Clickable<MonitorChange>(cameras[i], b => b.OnChangeCam, monitor);
            // The button at index i gets the MonRoom value numbered i, so reordering cameras
            // changes which room each button selects.
            change.monRoom = (MainRoom.MonRoom)i;
            change.clearstoneButton = clearStone.gameObject;
        }

        MonitorButton monitorButton = Clickable<MonitorButton>("MonitorButton", b => b.OnMonitorButtonDown);
        GameObject pumpkinHead = Make("PumpkinHead");
        pumpkinHead.AddComponent<Animation>();
        PumpkinButton[] pumpkins = new PumpkinButton[2];
        for (int i = 0; i < 2; i++)
        {
            // Index 0, named Pumpkin, is the only one marked keyButton and the one Victory
            // receives.
            pumpkins[i] = Clickable<PumpkinButton>(i == 0 ? "Pumpkin" : "Pumpkin2", b => b.OnPumpkinButtonDown);
            pumpkins[i].soundPlayer1 = soundPlayerP;
            pumpkins[i].soundPlayer2 = soundPlayer;
            pumpkins[i].sound1 = Sound("pumpkinDown");
            pumpkins[i].sound2 = Sound("pumpkinUp");
            pumpkins[i].pumpkinHead = pumpkinHead;
            pumpkins[i].keyButton = i == 0;
            pumpkins[i].monitorButton = monitorButton.gameObject;
        }

        CreatureJudge judge = Make("CreatureJudge").AddComponent<CreatureJudge>();
        GameObject creeper = Picture("Creeper", "creeper", judge.gameObject).gameObject;
        // Only the creeper picture gets a RectTransform, so Show reports its position; its Button
        // is attached by hand because Picture already made the object.
        creeper.AddComponent<RectTransform>();
        judge.creeper = creeper.AddComponent<Creeper>();
        creeper.AddComponent<Button>().onClick = judge.creeper.OnCreeperClick;
        judge.enderman = Picture("Enderman", "enderman", judge.gameObject).gameObject.AddComponent<Enderman>();
        judge.enderman.soundPlayer = soundPlayer;
        judge.enderman.clip = Sound("endermanLeave");
        // Silverfish, skeleton, spider and zombie get no picture, only a script object under
        // CreatureJudge.
        judge.silverfish = Make("Silverfish", judge.gameObject).AddComponent<Silverfish>();
        judge.skeleton = Make("Skeleton", judge.gameObject).AddComponent<Skeleton>();
        judge.skeleton.soundPlayerL = soundPlayerL;
        judge.skeleton.soundPlayerR = soundPlayerR;
        judge.skeleton.clip1 = Sound("skeletonShot");
        judge.skeleton.clip2 = Sound("skeletonBlocked");
        judge.spider = Make("Spider", judge.gameObject).AddComponent<Spider>();
        judge.spider.soundPlayer = soundPlayer;
        judge.spider.clip1 = Sound("spider1");
        judge.spider.clip2 = Sound("spider2");
        judge.spider.clip3 = Sound("spider3");
        judge.spider.clip4 = Sound("spiderBlocked");
        judge.zombie = Make("Zombie", judge.gameObject).AddComponent<Zombie>();
        judge.zombie.soundPlayerL = soundPlayerL;
        judge.zombie.soundPlayerR = soundPlayerR;
        judge.zombie.clip1 = Sound("zombieStep");
        judge.zombie.clip2 = Sound("zombieBlocked");

        // The monitor button is wired last because it needs the pumpkins and the judge, which
        // exist only from here on.
        monitorButton.monitor = monitor;
        monitorButton.monitorImage = monitorImage.gameObject;
        monitorButton.pumpkinButton1 = pumpkins[0].gameObject;
        monitorButton.pumpkinButton2 = pumpkins[1].gameObject;
        monitorButton.creatureJudge = judge;
        monitorButton.soundPlayer = soundPlayer;
        monitorButton.sound = Sound("monitor");

        Victory victory = Make("Victory").AddComponent<Victory>();
        victory.mainVision = Picture("MainVision", null);
        // MainVision starts as fully transparent black and has no parent.
        victory.mainVision.color = new Color(0f, 0f, 0f, 0f);
        victory.creatureJudge = judge.gameObject;
        victory.monitor = monitor;
        victory.monitorButton = monitorButton.gameObject;
        victory.pumpkinButton = pumpkins[0].gameObject;
    }

    private static void JumpScareScene(string creature)
    {
        JumpScare scare = Make("JumpScare").AddComponent<JumpScare>();
        scare.soundPlayer = soundPlayer;
        // The clip name is the lower-cased creature plus Scream, e.g. Creeper gives creeperScream.
        scare.clip = Sound(creature.ToLowerInvariant() + "Scream");
        scare.mainMenu = MainMenuButton();
    }

    private static void VictoryScene()
    {
        WinTime2 winTime = Make("WinTime2").AddComponent<WinTime2>();
        winTime.time2 = Text("Time2").gameObject;
        // The text is filled in but hidden; only the WinTime2 script holds it.
        winTime.time2.GetComponent<TextMeshProUGUI>().text = "6 AM";
        winTime.time2.SetActive(false);
        Make("VictoryMainMenuShow").AddComponent<VictoryMainMenuShow>().mainMenu = MainMenuButton();
    }

    private static GameObject MainMenuButton()
    {
        VictoryMainMenu mainMenu = Clickable<VictoryMainMenu>("MainMenu", b => b.OnMainMenuButtonDown);
        mainMenu.soundPlayer = soundPlayer;
        mainMenu.clip = click;
        // The menu button starts inactive, so Click refuses it until a script activates it.
        mainMenu.gameObject.SetActive(false);
        return mainMenu.gameObject;
    }

    private static GameObject Make(string name, GameObject parent = null)
    {
        // The constructor appends the object to Engine.Objects, so creation order here is the
        // order Click and Show search.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.SetParent(parent);
        }
        return go;
    }

    private static T Clickable<T>(string name, Func<T, Action> handler, GameObject parent = null) where T : Component, new()
    {
        GameObject go = Make(name, parent);
        // An existing component is reused, so Clickable<Button> yields one Button that is both the
        // script and the clicked button.
        T script = go.GetComponent<T>() ?? go.AddComponent<T>();
        Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        // The handler receives the new script, so b => b.OnLevelButtonDown binds to this instance.
        button.onClick = handler(script);
        return script;
    }

    private static TextMeshProUGUI Text(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<TextMeshProUGUI>();
    }

    private static Image Picture(string name, string art, GameObject parent = null)
    {
        Image image = Make(name, parent).AddComponent<Image>();
        image.sprite = art == null ? null : new Sprite(art);
        return image;
    }

    private static List<Sprite> Art(string name, int count)
    {
        List<Sprite> sprites = new List<Sprite>();
        for (int i = 0; i < count; i++)
        {
            // Names count from 0, so Art("static", 6) gives static0 to static5.
            sprites.Add(new Sprite(name + i));
        }
        return sprites;
    }

    private static AudioClip Sound(string name)
    {
        return new AudioClip(name, 1f);
    }

    private static GameObject SoundPrefab<T>(string name) where T : Component, new()
    {
        GameObject go = Make(name);
        go.AddComponent<AudioSource>();
        go.AddComponent<T>();
        // MakePrefab also drops both components from the awake queue, so Awake runs only on copies
        // made by Instantiate, which wake at once.
        Engine.MakePrefab(go);
        return go;
    }

    private static string Number(float value)
    {
        // Up to two decimals, no trailing zeros, dot as separator: 0.5 gives 0.5, 1 gives 1, 0.456
        // gives 0.46.
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
