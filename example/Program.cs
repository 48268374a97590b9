// The start: plays the engine's part and no more. It starts the game (boot, then MainMenu),
// presses LEVEL's button, presses OK on the instructions and smashes one object per TAG in turn,
// printing what a player would see. PlayerPrefs are saved at the end, as the engine does on quit.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || !int.TryParse(args[0], out int level) || level < 1 || level > 15)
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL TAG...");
            Console.WriteLine("  LEVEL 1 to 15; TAG one smashable object each: car cones roadsigns signals streetlights barrier phonebooth trash dump billboard");
            Console.WriteLine("  for instance: dotnet run --project example -- 1 car car cones cones signals signals");
            return 1;
        }
        SceneManager.sceneLoaded += scene => Console.WriteLine("== scene " + scene.name);
        Scenes.Start(args[1..]);
        Engine.Run(0.2f);

        Console.WriteLine("> level " + level);
        Scenes.menu.levels.OnLevelSelect(level);
        Engine.Run(0.2f);
        if (SceneManager.GetActiveScene().name != "Gameplay")
        {
            Console.WriteLine("Level " + level + " is locked (unlocked: 1 to " + PlayerPrefs.GetInt("UnlockLevels") + "); the menu stays.");
            PlayerPrefs.Save();
            return 0;
        }

        var play = Scenes.play;
        PrintObjectives(play.count);
        Console.WriteLine("> OK");
        play.game.Ok();
        Engine.Run(0.5f);
        var player = play.player.GetComponent<Collider>();
        foreach (var prop in play.props)
        {
            Console.WriteLine("> smash " + prop.tag);
            prop.gameObject.SendMessage("OnTriggerEnter", player);
            Engine.Run(0.5f);
            PrintObjectives(play.count);
        }
        Engine.Run(1.5f);

        Console.WriteLine("Time " + play.game.time.timeText.text);
        Console.WriteLine("Level complete: " + (play.count.levelComplete.activeSelf ? "yes" : "no"));
        Console.WriteLine("Bonus " + pickup.Bonus + ", UnlockLevels " + PlayerPrefs.GetInt("UnlockLevels"));
        PlayerPrefs.Save();
        return 0;
    }

    static void PrintObjectives(CountSelection count)
    {
        var line = "Objectives:";
        for (int i = 0; i < 3; i++)
            line += " " + count._objectiveImage[i].sprite.name + " " + count.objectiveText[i].text;
        Console.WriteLine(line);
    }
}
