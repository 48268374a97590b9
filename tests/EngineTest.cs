using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a clean engine: no objects, empty PlayerPrefs, time scale 1, and no
// store left initialised from an earlier test. Scenes are built by the example's Scenes.
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        foreach (var name in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(MyIAPManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    // Boot, then the main menu, as the game starts.
    protected static void StartGame(params string[] tags)
    {
        Scenes.Start(tags);
        Engine.Run(0.1f);
    }

    // From the menu, with levels 1 to `level` unlocked, into that level's Gameplay.
    protected static Scenes.Gameplay Play(int level, params string[] tags)
    {
        PlayerPrefs.SetInt("UnlockLevels", level);
        StartGame(tags);
        Scenes.menu.levels.OnLevelSelect(level);
        Engine.Run(0.1f);
        return Scenes.play;
    }

    protected static void Smash(Scenes.Gameplay play, Component target)
    {
        target.gameObject.SendMessage("OnTriggerEnter", play.player.GetComponent<Collider>());
    }

    protected static string Output(Action act)
    {
        var old = Console.Out;
        var captured = new StringWriter();
        Console.SetOut(captured);
        try { act(); }
        finally { Console.SetOut(old); }
        return captured.ToString();
    }
}
