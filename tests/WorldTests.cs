/*
 * Builds small objects by hand to check the world behaviours: pedestrians and their ragdolls, and
 * the player moved by the Input axes and buttons. It also covers a follower, the splash fades and
 * the sound manager. Objects are mostly created inactive with Scenes.Inactive so their fields can
 * be wired before activation runs their start-up code. Engine.Frame and Engine.Run then advance
 * time, and Output captures the printed sound names.
 */
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests : EngineTest
{
    [Fact]
    public void PedestriansRunNearWalkFarAndFallWhenTouched()
    {
        StartGame();
        var player = new GameObject("Player") { tag = "Player" };
        var attack = player.AddComponent<Animator>();
        // Person builds one pedestrian with its animator, spline mover and ragdoll wired before
        // activation. As the death lines below show, sex 0 gives the female sounds and 1 the male
        // ones.
        Personrun Person(int sex)
        {
            var go = Scenes.Inactive("person");
            var animator = go.AddComponent<Animator>();
            go.AddComponent<splineMove>();
            var p = go.AddComponent<Personrun>();
            p.player = player;
            p.ragdoll = Scenes.Inactive("ragdoll");
            p.sex = sex;
            go.SetActive(true);
            return p;
        }
        var woman = Person(0);
        var man = Person(1);
        // With the player at the origin, the woman at 10 units counts as near and runs at speed 5.
        // The man at 20 units counts as far and walks at speed 2.
        woman.transform.position = new Vector3(10, 0, 0);
        man.transform.position = new Vector3(20, 0, 0);
        Engine.Frame();
        Assert.Equal(5, woman.GetComponent<splineMove>().speed);
        Assert.True(woman.GetComponent<Animator>().GetBool("run") && !woman.GetComponent<Animator>().GetBool("walk"));
        Assert.Equal(2, man.GetComponent<splineMove>().speed);
        Assert.True(man.GetComponent<Animator>().GetBool("walk") && !man.GetComponent<Animator>().GetBool("run"));

        // The collider is added only now, so the distance checks above ran without any touch.
        var collider = player.AddComponent<Collider>();
        Assert.Equal("Sound: female death\n", Output(() => woman.gameObject.SendMessage("OnTriggerEnter", collider)));
        Assert.True(attack.GetBool("attack") && woman.ragdoll.activeSelf);
        Assert.Equal("Sound: male death\n", Output(() => man.gameObject.SendMessage("OnTriggerEnter", collider)));
        // A quarter of a second later the attack flag is cleared and both touched pedestrians are
        // deactivated.
        Engine.Run(0.25f);
        Assert.False(attack.GetBool("attack"));
        Assert.False(woman.gameObject.activeSelf || man.gameObject.activeSelf);
    }

    [Fact]
    public void RagdollSceneSwapsCamerasThenFallsThenGoes()
    {
        var player = new GameObject("Player");
        var animator = player.AddComponent<Animator>();
        var person = new GameObject("person");
        var go = Scenes.Inactive("ragdoll");
        // Parented so the test can see the ragdoll being detached.
        go.transform.SetParent(person.transform);
        var body = go.AddComponent<Rigidbody>();
        body.isKinematic = true;
        var ragdoll = go.AddComponent<deathpersonoff>();
        ragdoll.player = player;
        ragdoll.maincamera1 = new GameObject("MainCamera");
        ragdoll.secondcamera = Scenes.Inactive("SecondCamera");
        go.SetActive(true);
        // On its first frame the ragdoll sets personattack, switches to the second camera and
        // hides the main one.
        Engine.Frame();
        Assert.True(animator.GetBool("personattack") && ragdoll.secondcamera.activeSelf && !ragdoll.maincamera1.activeSelf);
        // Just after two seconds the ragdoll has left its parent, turned dynamic and given the
        // view back to the main camera. It stays active for another two seconds.
        Engine.Run(2.05f);
        Assert.False(animator.GetBool("personattack"));
        Assert.Equal(0, person.transform.childCount);
        Assert.False(body.isKinematic);
        Assert.True(!ragdoll.secondcamera.activeSelf && ragdoll.maincamera1.activeSelf);
        Assert.True(go.activeSelf);
        Engine.Run(2.05f);
        Assert.False(go.activeSelf);
    }

    /// <summary>
    /// Walker activates a player with a controller, an animator and MovePlayer, then runs one frame
    /// so its start-up code has run before any input is set.
    /// </summary>
    static GameObject Walker()
    {
        var go = Scenes.Inactive("Player");
        go.AddComponent<CharacterController>();
        go.AddComponent<Animator>();
        go.AddComponent<MovePlayer>();
        go.SetActive(true);
        Engine.Frame();
        return go;
    }

    [Fact]
    public void TheAxesWalkAndTurnThePlayer()
    {
        var player = Walker();
        // Full forward for one second moves the player six units along z, a walk speed of six
        // units per second.
        Input.axes["Vertical"] = 1;
        Engine.Run(1);
        Assert.Equal(6, player.transform.position.z, 1);
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("walk"));

        Input.axes["Vertical"] = 0;
        // Turning alone keeps the walk parameter at 1.
        Input.axes["Horizontal"] = 1;
        Engine.Run(1.8f); // 90 frames of one degree
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("walk"));
        var before = player.transform.position;
        Input.axes["Horizontal"] = 0;
        // After the quarter turn, backwards moves six units along negative x with z unchanged.
        Input.axes["Vertical"] = -1;
        Engine.Run(1);
        Assert.Equal(before.x - 6, player.transform.position.x, 1);
        Assert.Equal(before.z, player.transform.position.z, 1);
        Assert.Equal(-1, player.GetComponent<Animator>().GetFloat("walk"));
    }

    [Fact]
    public void JumpLiftsOnlyFromTheGroundAndGravityBringsThePlayerBack()
    {
        var player = Walker();
        // Jump is held for only one frame, and the next 0.3 s carry the player above 1.
        Input.buttons.Add("Jump");
        Engine.Frame();
        Input.buttons.Clear();
        Engine.Run(0.3f);
        float high = player.transform.position.y;
        Assert.True(high > 1);
        // Holding Jump in the air does not lift the player again: the height falls below the
        // earlier peak.
        Input.buttons.Add("Jump");
        Engine.Run(0.3f);
        Assert.True(player.transform.position.y < high);
        Input.buttons.Clear();
        Engine.Run(1);
        // Gravity returns the player exactly to height 0, on the ground.
        Assert.Equal(0, player.transform.position.y);
        Assert.True(player.GetComponent<CharacterController>().isGrounded);
    }

    [Fact]
    public void CubeFollowerKeepsToTheCube()
    {
        var cube = new GameObject("Cube").transform;
        var follower = new GameObject("Follower").AddComponent<CubeFollower>();
        follower.cube = cube;
        cube.position = new Vector3(1, 2, 3);
        Engine.Frame();
        Assert.Equal(cube.position, follower.transform.position);
        // With no cube, the follower keeps its last position instead of moving.
        follower.cube = null;
        Engine.Frame();
        Assert.Equal(cube.position, follower.transform.position);
    }

    [Fact]
    public void SplashScreensFadeInAndOut()
    {
        Image image;
        Text text;
        // Two images and two texts: the fade keeps its pace however many there are.
        MonoBehaviour Splash<T>(float alpha) where T : MonoBehaviour, new()
        {
            var go = Scenes.Inactive("splash");
            image = go.AddComponent<Image>();
            text = go.AddComponent<Text>();
            var image2 = go.AddComponent<Image>();
            var text2 = go.AddComponent<Text>();
            image.color = text.color = image2.color = text2.color = new Color(1, 1, 1, alpha);
            var splash = go.AddComponent<T>();
            // The fields are set by reflection on their names so the same helper serves both
            // splash types. The image and text that the checks read sit second in each array.
            typeof(T).GetField("_image").SetValue(splash, new[] { image2, image });
            typeof(T).GetField("_text").SetValue(splash, new[] { text2, text });
            go.SetActive(true);
            return splash;
        }
        // flashscreen1 fades in from alpha 0: it is partway visible after 1 s and fully opaque by
        // 3 s.
        Splash<flashscreen1>(0);
        Engine.Run(1);
        Assert.True(image.color.a > 0.3f && text.color.a > 0.3f && image.color.a < 1);
        Engine.Run(2);
        Assert.True(image.color.a >= 1 && text.color.a >= 1);

        // This call reassigns image and text, so the checks below read the new splash. flashscreen
        // fades out from alpha 1 and has gone below zero alpha by 3 s.
        Splash<flashscreen>(1);
        Engine.Run(1);
        Assert.True(image.color.a > 0.3f && text.color.a > 0.3f);
        Engine.Run(2);
        Assert.True(image.color.a < 0 && text.color.a < 0);
    }

    [Fact]
    public void SoundManagerStartsAndStopsTheMusicsAndPlaysItsSounds()
    {
        StartGame();
        var sound = SoundManager.Instance;
        Assert.Equal("Sound: first gameplay music\nSound: second gameplay music\n", Output(() => { sound.StartGamePlaySound(); sound.StartSecondGamePlaySound(); }));
        Assert.True(sound.audio_source.isPlaying && sound.secondAudioSource.isPlaying);
        sound.StopGamePlaySound();
        sound.StopSecondGamePlaySound();
        Assert.False(sound.audio_source.isPlaying || sound.secondAudioSource.isPlaying);
        Assert.Equal("Sound: button\nSound: hit\nSound: male death\nSound: female death\nSound: male scream\nSound: female scream\n", Output(() =>
        {
            sound.ButtonSound(); sound.hitingsound(); sound.deathvoice(); sound.deathvoiceFemale(); sound.maleScreamingvoice(); sound.femaleScreamingvoice();
        }));
        // The female scream, played last, is the clip left on the effects source.
        Assert.Same(sound.femaleScreaming, sound.sfxAudioSource.clip);
    }
}
