// The engine's part, not the game's: builds the objects that the boot, MainMenu and Gameplay
// scenes hold, each time the engine stand-in loads one of them, and sets their fields as the
// scenes do. Each object is built inactive, given its components and then activated, as a scene
// loads. The tests build their scenes with it too.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Holds the boot scene's managers for the host to reach; each boot load fills a new one.
    /// </summary>
    public class Boot { public SoundManager sound; public AdsManager ads; public MyIAPManager iap; }
    public class MainMenu { public LevelSelection1 levels; public RewardedVideoChecker rewarded; }
    public class Gameplay
    {
        public GameController game;
        public GameObject player;
        public CountSelection count;
        public List<pickup> props = new List<pickup>();
    }

    /// <summary>
    /// Each is replaced only when a scene of its name loads, and otherwise keeps the objects of the
    /// last such load.
    /// </summary>
    public static Boot boot;
    public static MainMenu menu;
    public static Gameplay play;
    /// <summary>
    /// Kept from Start so every later Gameplay load builds the same props.
    /// </summary>
    static string[] propTags;

    // Starts the game as the engine does, with the boot scene; Gameplay gets one object per tag.
    public static void Start(params string[] tags)
    {
        propTags = tags;
        // Build is subscribed before the load is asked for, so it sees boot; Engine.Reset clears
        // sceneLoaded, so a Start after each reset subscribes it once.
        SceneManager.sceneLoaded += Build;
        SceneManager.LoadScene("boot");
        // LoadScene only marks the load as pending; this frame ends by loading boot and raising
        // sceneLoaded, which runs Build.
        Engine.Frame();
    }

    static void Build(Scene scene)
    {
        if (scene.name == "boot") boot = BuildBoot();
        if (scene.name == "MainMenu") menu = BuildMainMenu();
        if (scene.name == "Gameplay") play = BuildGameplay();
    }

    static Boot BuildBoot()
    {
        // The object stays inactive while components are added, so no Awake runs before their
        // fields are set; SetActive(true) below runs them all.
        var go = Inactive("Boot");
        var b = new Boot();
        go.AddComponent<AudioSource>(); // the music source that SoundManager.Awake takes
        b.sound = go.AddComponent<SoundManager>();
        b.sound.secondAudioSource = go.AddComponent<AudioSource>();
        b.sound.sfxAudioSource = go.AddComponent<AudioSource>();
        b.sound.first_gameplay_sound = Named<AudioClip>("first gameplay music");
        b.sound.second_gameplay_sound = Named<AudioClip>("second gameplay music");
        b.sound.button_sound_clip = Named<AudioClip>("button");
        b.sound.deathsound = Named<AudioClip>("male death");
        b.sound.deathsoundfemale = Named<AudioClip>("female death");
        b.sound.hitting = Named<AudioClip>("hit");
        b.sound.maleScreaming = Named<AudioClip>("male scream");
        b.sound.femaleScreaming = Named<AudioClip>("female scream");
        b.ads = go.AddComponent<AdsManager>();
        b.ads.banner_adunit_array = new[] { "banner-1" };
        b.ads.interstatial_adunit_array = new[] { "interstitial-1", "interstitial-2" };
        b.ads.rewarded_adunit_array = new[] { "rewarded-1" };
        go.AddComponent<AdsManagerEventListener>();
        b.iap = go.AddComponent<MyIAPManager>();
        // Awake then OnEnable run here for each MonoBehaviour in the order added, SoundManager
        // first; their Start comes with the next frame.
        go.SetActive(true);
        return b;
    }

    static MainMenu BuildMainMenu()
    {
        var m = new MainMenu();
        var panel = new GameObject("Levels");
        // Children are added as Label, Lock, Unlocked, giving indices 0, 1 and 2, which
        // LevelSelection1 reads with GetChild(1) and GetChild(2).
        for (int i = 1; i <= 15; i++)
        {
            var button = Child(panel, "Level " + i);
            Child(button, "Label").AddComponent<Text>().text = i.ToString();
            // Only level 1 starts without its lock; LevelSelection1.Start hides the lock of each
            // level up to UnlockLevels.
            Child(button, "Lock").SetActive(i != 1);
            Child(button, "Unlocked").SetActive(false);
        }
        var go = Inactive("LevelSelection");
        m.levels = go.AddComponent<LevelSelection1>();
        m.levels.Levels = panel;
        m.levels.loadings = go.AddComponent<LevelLoader>();
        m.rewarded = go.AddComponent<RewardedVideoChecker>();
        m.rewarded.getMoreCoinsButton = new GameObject("GetMoreCoins");
        m.rewarded.rewardedNotAvailableDlg = Inactive("RewardedNotAvailable");
        m.rewarded.coins = new GameObject("Coins").AddComponent<Text>();
        m.rewarded.rewardAmount = 50;
        go.SetActive(true);
        return m;
    }

    static Gameplay BuildGameplay()
    {
        var p = new Gameplay();
        p.player = Inactive("Player");
        // The tag that cars.OnTriggerEnter checks for; the Collider added next is the one Program
        // hands to each prop.
        p.player.tag = "Player";
        var animator = p.player.AddComponent<Animator>();
        p.player.AddComponent<Collider>();
        // CharacterController is also a Collider, but GetComponent<Collider>() finds the plain
        // Collider first because it was added earlier.
        p.player.AddComponent<CharacterController>();
        p.player.AddComponent<MovePlayer>();

        var go = Inactive("GameController");
        // GameController, its LevelLoader and CountSelection share this object, which is activated
        // last, after the player and every prop.
        p.game = go.AddComponent<GameController>();
        p.game.pausedlg = Inactive("PauseDialog");
        p.game.instructiondlg = Inactive("InstructionsDialog");
        p.game.joystick = new GameObject("Joystick");
        p.game.joystick.AddComponent<Image>().enabled = false;
        Child(p.game.joystick, "Handle").AddComponent<Image>().enabled = false;
        p.game.maincamera = new GameObject("MainCamera");
        p.game.uppercammera = Inactive("UpperCamera");
        p.game.time = new GameObject("Timer").AddComponent<TimeCounter>();
        p.game.time.timeText = p.game.time.gameObject.AddComponent<Text>();
        p.game.loadings = go.AddComponent<LevelLoader>();
        p.game._Animator = animator;

        var levelComplete = Inactive("LevelComplete");
        // Nextlevelunlock and ShowInterstitial get no Awake until levelComplete is activated;
        // Program takes its activeSelf as the level being complete.
        levelComplete.AddComponent<Nextlevelunlock>();
        levelComplete.AddComponent<ShowInterstitial>();
        p.count = go.AddComponent<CountSelection>();
        p.count.levelComplete = levelComplete;
        p.count.Collection = Inactive("Collection");
        // Three objects each, named with 0 to 2 appended; Program prints each objective's sprite
        // name and text.
        p.count._objectiveImage = Three<Image>("Objective");
        p.count.objectiveText = Three<Text>("ObjectiveText");
        p.count.dialogueImage = Three<Image>("Dialogue");
        p.count.dialogueText = Three<Text>("DialogueText");
        p.count.cones = Named<Sprite>("cones");
        p.count.roadsigns = Named<Sprite>("roadsigns");
        p.count.signalspole = Named<Sprite>("signalspole");
        p.count.electricpole = Named<Sprite>("electricpole");
        p.count.roadbarrier = Named<Sprite>("roadbarrier");
        p.count.phonebooth = Named<Sprite>("phonebooth");
        p.count.trashcan = Named<Sprite>("trashcan");
        p.count.dumpster = Named<Sprite>("dumpster");
        p.count.cars = Named<Sprite>("cars");
        p.count.billboard = Named<Sprite>("billboard");

        for (int i = 0; i < propTags.Length; i++)
        {
            var prop = Inactive(propTags[i] + " " + (i + 1));
            prop.tag = propTags[i];
            // Props stand 5 apart along x at z = 10: the tags car cones give car 1 at (5, 0, 10)
            // and cones 2 at (10, 0, 10).
            prop.transform.position = new Vector3(5 * (i + 1), 0, 10);
            prop.AddComponent<Rigidbody>().isKinematic = true;
            var smash = prop.AddComponent<pickup>();
            smash.smoke = Inactive("smoke");
            smash.Value = 10;
            p.props.Add(smash);
            // Each prop is activated as soon as it is built, so its pickup wakes before the player
            // and the controller.
            prop.SetActive(true);
        }
        p.player.SetActive(true);
        go.SetActive(true);
        return p;
    }

    /// <summary>
    /// Components added to the result don't wake until SetActive(true) is called; it is public so
    /// that other code can build inactive objects as well.
    /// </summary>
    public static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>
    /// A bare asset known only by its name, which a played sound prints.
    /// </summary>
    static T Named<T>(string name) where T : Object, new() { return new T { name = name }; }

    static T[] Three<T>(string name) where T : Component, new()
    {
        var all = new T[3];
        for (int i = 0; i < 3; i++) all[i] = new GameObject(name + i).AddComponent<T>();
        return all;
    }
}
