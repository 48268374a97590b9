/*
 * Checks the level-select menu: which level entries show as open or locked from UnlockLevels, what
 * selecting a level does, and the back and store-link buttons. Part picks a child of a level's
 * entry; child 1 shows for locked levels and child 2 for open ones.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : EngineTest
{
    static GameObject Part(int level, int child) { return Scenes.menu.levels.Levels.transform.GetChild(level - 1).GetChild(child).gameObject; }

    [Fact]
    public void UnlockedLevelsShowOpenAndTheirButtonPlaysWithAnAd()
    {
        PlayerPrefs.SetInt("UnlockLevels", 3);
        StartGame();
        // With three levels unlocked, level 3 shows as open and level 4 as locked.
        Assert.True(!Part(3, 1).activeSelf && Part(3, 2).activeSelf);
        Assert.True(Part(4, 1).activeSelf && !Part(4, 2).activeSelf);

        var shown = Output(() => { Scenes.menu.levels.OnLevelSelect(3); Engine.Frame(); });
        Assert.Equal(3, PlayerPrefs.GetInt("LevelNo"));
        Assert.Contains("MoPub: interstitial", shown);
        Assert.Equal("Gameplay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ALockedLevelDoesNothingAndANewPlayerHasLevelOne()
    {
        StartGame();
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevels"));
        Assert.True(Part(1, 2).activeSelf);
        var menu = Scenes.menu;
        // Selecting a locked level prints nothing, keeps the same menu and leaves LevelNo unset.
        Assert.Equal("", Output(() => { menu.levels.OnLevelSelect(2); Engine.Frame(); }));
        Assert.Same(menu, Scenes.menu);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelNo"));
    }

    [Fact]
    public void BackReloadsTheMenuAndTheStoreButtonsOpenTheirAddresses()
    {
        StartGame();
        var menu = Scenes.menu;
        menu.levels.OnBack();
        Engine.Frame();
        // Back loads a fresh menu scene, so the menu object is a different one.
        Assert.NotSame(menu, Scenes.menu);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=", Output(Scenes.menu.levels.OnCpClick));
        Assert.Contains("Open URL: https://play.google.com/store/apps/dev?id=", Output(Scenes.menu.levels.OnMoreApps));
        // MoreGames opens exactly the address it is given.
        Assert.Equal("Open URL: https://example.org/games\n", Output(() => Scenes.menu.levels.MoreGames("https://example.org/games")));
    }
}
