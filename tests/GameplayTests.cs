/*
 * Plays levels through the real scene flow and checks the in-game controls, the objective
 * counters, level completion and unlocking. Play sets the unlocked count, starts the game with the
 * given prop tags and selects the level. Smash then sends OnTriggerEnter with the player's
 * collider straight to a prop, in place of a physical collision. Results are read from UI text,
 * PlayerPrefs, the sound manager's second audio source and printed console lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : EngineTest
{
    /// <summary>
    /// One tag per kind of prop, passed to Play so that each level finds exactly one object for any
    /// sprite it asks for.
    /// </summary>
    static readonly string[] AllTags = { "car", "cones", "roadsigns", "signals", "streetlights", "barrier", "phonebooth", "trash", "dump", "billboard" };
    /// <summary>
    /// Maps objective sprite names to the prop tag that counts toward them; a sprite not listed
    /// makes the lookup throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<string, string> TagOfSprite = new Dictionary<string, string> {
        { "cars", "car" }, { "cones", "cones" }, { "roadsigns", "roadsigns" }, { "signalspole", "signals" }, { "electricpole", "streetlights" },
        { "roadbarrier", "barrier" }, { "phonebooth", "phonebooth" }, { "trashcan", "trash" }, { "dumpster", "dump" }, { "billboard", "billboard" } };

    [Fact]
    public void OkStartsPlayTimerAndScreamsAndPauseFreezesIt()
    {
        var play = Play(1);
        Assert.True(play.game.instructiondlg.activeSelf);
        Assert.True(Scenes.boot.sound.secondAudioSource.isPlaying);

        // Ok closes the instructions and starts the clock; after 7.5 s the timer shows 00:07, with
        // the fraction dropped.
        var heard = Output(() => { play.game.Ok(); Engine.Run(7.5f); });
        Assert.False(play.game.instructiondlg.activeSelf);
        Assert.True(play.game.joystick.GetComponent<Image>().enabled && play.game.joystick.transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.Equal("00:07", play.game.time.timeText.text);
        Assert.Contains("Sound: male scream", heard);
        Assert.Contains("Sound: female scream", heard);

        // Pausing sets the time scale to 0, so the 3 s run adds nothing to the timer. Resuming and
        // running 1 s more brings it to 00:08.
        play.game.OnPause();
        Engine.Run(3);
        Assert.True(play.game.pausedlg.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("00:07", play.game.time.timeText.text);
        play.game.OnResume();
        Engine.Run(1);
        Assert.False(play.game.pausedlg.activeSelf);
        Assert.Equal("00:08", play.game.time.timeText.text);
    }

    [Fact]
    public void MusicStaysOffWhenSoundIsOff()
    {
        PlayerPrefs.SetInt("sound", 0);
        Play(1);
        Assert.False(Scenes.boot.sound.secondAudioSource.isPlaying);
    }

    [Fact]
    public void MenuRestartAndNextLoadTheirScenes()
    {
        var play = Play(1);
        // Press runs a button plus one frame for the scene load and reports the active scene name,
        // adding " + ad" when the output mentioned an interstitial.
        string Press(System.Action button) { var o = Output(() => { button(); Engine.Frame(); }); return SceneManager.GetActiveScene().name + (o.Contains("interstitial") ? " + ad" : ""); }

        // Of the two restart buttons, only OnRestart shows an ad.
        Assert.Equal("Gameplay + ad", Press(Scenes.play.game.OnRestart));
        Assert.Equal("Gameplay", Press(Scenes.play.game.OnRestart1));
        Assert.Equal("Gameplay", Press(Scenes.play.game.OnNext));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelNo"));
        // Pressing Next from level 15 wraps LevelNo back to 1.
        PlayerPrefs.SetInt("LevelNo", 15);
        Scenes.play.game.OnNext();
        Assert.Equal(1, PlayerPrefs.GetInt("LevelNo"));
        // The frame lets the load started by OnNext finish before the menu button is pressed.
        Engine.Frame();
        Assert.Equal("MainMenu + ad", Press(Scenes.play.game.OnMenu));
    }

    [Fact]
    public void CameraButtonSwapsAndWalkButtonsDriveThePlayer()
    {
        var game = Play(1).game;
        // changecamera toggles between the main and the upper camera on each call.
        game.changecamera();
        Assert.True(!game.maincamera.activeSelf && game.uppercammera.activeSelf);
        game.changecamera();
        Assert.True(game.maincamera.activeSelf && !game.uppercammera.activeSelf);
        game.forward();
        Assert.Equal(1, game._Animator.GetFloat("walk"));
        game.backward();
        Assert.Equal(-1, game._Animator.GetFloat("walk"));
    }

    // Each level's slots show a sprite and 0/target; one hit of that sprite's object makes 1/target.
    [Theory]
    [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
    [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
    [InlineData(11)] [InlineData(12)] [InlineData(13)] [InlineData(14)] [InlineData(15)]
    public void EachLevelCountsItsObjectivesUnderTheirOwnSprites(int level)
    {
        // Passing every tag gives one prop of each kind, so Single finds exactly one target per
        // slot.
        var play = Play(level, AllTags);
        var count = play.count;
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(count._objectiveImage[i].sprite, count.dialogueImage[i].sprite);
            Assert.Equal(count.objectiveText[i].text, count.dialogueText[i].text);
            Assert.StartsWith("0/", count.objectiveText[i].text);
            // Substring(2) keeps everything after "0/", so a target of two or more digits stays
            // whole.
            string target = count.objectiveText[i].text.Substring(2);
            Smash(play, play.props.Single(p => p.tag == TagOfSprite[count._objectiveImage[i].sprite.name]));
            Assert.Equal("1/" + target, count.objectiveText[i].text);
        }
    }

    [Fact]
    public void SmashingLevelOneCompletesIt()
    {
        // Level one's three slots get two props each: props 0 and 1 are cars, 2 and 3 are cones,
        // and 4 and 5 are signals.
        var play = Play(1, "car", "car", "cones", "cones", "signals", "signals");
        play.game.Ok();
        Assert.True(Scenes.boot.sound.secondAudioSource.isPlaying);
        var car = play.props[0];
        Smash(play, car);
        Assert.False(car.GetComponent<Rigidbody>().isKinematic);
        // The hit makes the body non-kinematic and sets its velocity to the prop's _force.
        Assert.Equal(car._force, car.GetComponent<Rigidbody>().velocity);
        Assert.True(play.player.GetComponent<Animator>().GetBool("attack"));
        Assert.True(car.smoke.activeSelf);
        Assert.Contains("Sound: hit", Output(() => Smash(play, play.props[2])));

        // Smashing all six props, including the two already hit, leaves the first slot at 2/2.
        foreach (var prop in play.props) Smash(play, prop);
        Assert.Equal("2/2", play.count.objectiveText[0].text);
        Assert.Equal(60, pickup.Bonus);
        // The completion panel waits about one second after the last hit: it is absent at 0.9 s
        // and shown by 1.1 s. It appears along with a zero time scale, stopped music and an
        // interstitial.
        Engine.Run(0.9f);
        Assert.False(play.count.levelComplete.activeSelf);
        var shown = Output(() => Engine.Run(0.2f));
        Assert.True(play.count.levelComplete.activeSelf);
        Assert.False(Scenes.boot.sound.secondAudioSource.isPlaying);
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("MoPub: interstitial", shown);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockLevels"));
    }

    [Fact]
    public void NextLevelUnlocksOnlyFromTheNewestLevelAndNotPastFifteen()
    {
        // Each tuple holds the played level, the stored unlock count and the expected count after
        // the panel activates. A level below the newest leaves the count alone, 15 stays capped,
        // and finishing the newest level, 4, unlocks 5.
        foreach (var (level, unlocked, after) in new[] { (3, 5, 5), (15, 15, 15), (4, 4, 5) })
        {
            PlayerPrefs.SetInt("LevelNo", level);
            PlayerPrefs.SetInt("UnlockLevels", unlocked);
            // The component is added to an inactive object and then activated, so its enable logic
            // runs once with the prefs already set.
            Scenes.Inactive("LevelComplete").AddComponent<Nextlevelunlock>().gameObject.SetActive(true);
            Engine.Frame();
            Assert.Equal(after, PlayerPrefs.GetInt("UnlockLevels"));
        }
    }

    [Fact]
    public void AnObjectHitTwiceCountsOnce()
    {
        var play = Play(1, "cones");
        Smash(play, play.props[0]);
        // Waiting 3.1 s keeps the second hit well apart from the first, yet the slot stays at 1/2
        // and the bonus at 20.
        Engine.Run(3.1f);
        Smash(play, play.props[0]);
        Assert.Equal("1/2", play.count.objectiveText[1].text);
        Assert.Equal(20, pickup.Bonus);
    }

    // Level 1 of the obstacles scenario: 4 cars, 3 barriers, 4 street lights.
    [Fact]
    public void ObstaclesCountTheirTagsAndCompleteTheLevel()
    {
        PlayerPrefs.SetInt("LevelNo", 1);
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Animator>();
        var collider = player.AddComponent<Collider>();
        var panel = Scenes.Inactive("LevelComplete");
        var hits = new List<GameObject>();
        // These objects are built without the gameplay scene: cars get the cars counter, and every
        // other tag gets an obstacles component wired to the shared panel.
        foreach (var tag in new[] { "car", "car", "car", "car", "barrier", "barrier", "barrier", "streetlights", "streetlights", "streetlights", "streetlights" })
        {
            var go = Scenes.Inactive(tag);
            go.tag = tag;
            if (tag == "car") go.AddComponent<cars>().countext = go.AddComponent<Text>();
            else
            {
                go.AddComponent<Rigidbody>();
                var o = go.AddComponent<obstacles>();
                o.countext = go.AddComponent<Text>();
                o.levelcomplete = panel;
            }
            go.SetActive(true);
            hits.Add(go);
        }
        Engine.Frame();
        // The first ten hits leave one street light untouched, so the panel must stay hidden until
        // the eleventh.
        foreach (var go in hits.Take(10)) go.SendMessage("OnTriggerEnter", collider);
        Engine.Frame();
        // Each counter's text is read from the last object of its tag, after every object of that
        // tag was hit.
        Assert.Equal("Cars :4", hits[3].GetComponent<Text>().text);
        Assert.Equal("Barrier :3", hits[6].GetComponent<Text>().text);
        Assert.False(panel.activeSelf);
        hits[10].SendMessage("OnTriggerEnter", collider);
        Engine.Frame();
        Assert.Equal("StrLights :4", hits[10].GetComponent<Text>().text);
        Assert.True(panel.activeSelf);
    }
}
