/*
 * Checks the header and profile menu scripts by calling their button handlers directly, then
 * reading labels, PlayerPrefs and tagged objects. Where a script uses Invoke, the test lets time
 * pass with PassTime. Fighters are named "1" to "12" in the scene, but saved ids and unlock keys
 * start at 14. So fighter "3" is id 16 and key "Player16", and costs itemPrice[2] = 200.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests stand in one class, each in a new scene.
public class MenuTests
{
    HeaderMenuListener header;

    /// <summary>
    /// xUnit creates a new instance for every test, so each test starts with empty PlayerPrefs and
    /// a newly opened scene.
    /// </summary>
    public MenuTests()
    {
        PlayerPrefs.DeleteAll();
        header = MenuScene.Open();
    }

    /// <summary>
    /// The profile button is expected to make UserProfileData.Share the open profile. A fighter is
    /// chosen by clicking a button named with its number.
    /// </summary>
    UserProfileData OpenProfile(string fighter = null)
    {
        header.updateProfileButtonClicked();
        if (fighter != null) UserProfileData.Share.ItemButtonClicked(new GameObject(fighter));
        return UserProfileData.Share;
    }

    [Fact]
    public void HeaderShowsTheSavedStateAtStart()
    {
        PlayerPrefs.SetInt("coins", 300);
        PlayerPrefs.SetString("playerName", "Ann");
        PlayerPrefs.SetInt("currentPlayer", 16);
        PlayerPrefs.SetInt("mySelectedTeam", 2);
        // Start reads the saved state only on wake, so the scene is opened again after the prefs
        // are set. Fighter 16 gives avatar "3", team 2 goes to team1, and the name goes to
        // characters[16].
        header = MenuScene.Open();
        Assert.Equal(("300", "Ann", "Ann", "3"), (header.coinsLabel.text, header.playerName.text, header.mainInputField.text, header.PlayerAvatar.sprite.name));
        Assert.Equal(2, ControllerScript.team1);
        Assert.Equal("Ann", UFE.config.characters[16].characterName);
    }

    [Fact]
    public void LockInputStoresTheNameOrYou()
    {
        header.mainInputField.text = "Bob";
        header.LockInput(header.mainInputField);
        Assert.Equal("Bob", GameConstants.getPlayerName());
        header.mainInputField.text = string.Empty;
        header.LockInput(header.mainInputField);
        // The default is null here, so the assertion sees the value actually stored, "You", and
        // not GetString's fallback.
        Assert.Equal(("You", "You"), (PlayerPrefs.GetString("playerName", null), header.mainInputField.text));
    }

    [Fact]
    public void AddCoinsAddsAHundredEachPress()
    {
        header.addCoinsButtonClicked();
        header.addCoinsButtonClicked();
        // Each press adds 100: 0 gives 100, then 200.
        Assert.Equal((200, "200"), (GameConstants.getCoins(), header.coinsLabel.text));
    }

    [Fact]
    public void ButtonsOpenTheirMenus()
    {
        header.settingsButtonClicked();
        Assert.NotNull(GameObject.FindGameObjectWithTag("SubMenus/SettingsMenu"));
        OpenProfile().WatchAddAlertDialog();
        // The profile stays open behind the unlock dialog.
        Assert.True(UserProfileData.Share != null);
        Assert.NotNull(GameObject.FindGameObjectWithTag("SubMenus/UnlockCharacterDialog"));
    }

    [Fact]
    public void ProfileShowsTheSavedStateAtStart()
    {
        PlayerPrefs.SetString("playerName", "Ann");
        PlayerPrefs.SetInt("Player16", 1);
        PlayerPrefs.SetInt("currentPlayer", 16);
        var profile = OpenProfile();
        Assert.Equal("Ann", profile.nameLabel.text);
        // Fighter 14 is free and "Player16" is saved as unlocked, so locks[0] and locks[2] are
        // destroyed; a destroyed object compares equal to null. Fighter 15, locks[1], stays
        // locked.
        Assert.True(profile.locks[0] == null && profile.locks[1] != null && profile.locks[2] == null);
        Assert.Same(profile.SelectorImage[2], Assert.Single(profile.SelectorImage, image => image.enabled));
        Assert.Equal("3(Clone)", profile.Player.name);
        Assert.Same(profile.PlayerPostion.transform, profile.Player.transform.parent);
        // The start animation is one of Start1 to Start6, chosen at random, so it is matched by
        // pattern.
        Assert.Matches("^Start[1-6]$", profile.Player.GetComponent<Animator>().playedState);
        Assert.True(profile.okButton.activeSelf && !profile.buyButton.activeSelf);
    }

    [Fact]
    public void PickingAFighterShowsBuyOrOk()
    {
        var profile = OpenProfile();
        var first = profile.Player;
        profile.ItemButtonClicked(new GameObject("3"));
        Assert.True(profile.buyButton.activeSelf && !profile.okButton.activeSelf);
        Assert.Equal("200", profile.itemCost.text);
        Assert.Same(profile.SelectorImage[2], Assert.Single(profile.SelectorImage, image => image.enabled));
        // Choosing another fighter destroys the one shown before.
        Assert.True(first == null && profile.Player.name == "3(Clone)");
        profile.ItemButtonClicked(new GameObject("1"));
        // Fighter "1" is id 14, which costs nothing, so OK shows instead of Buy.
        Assert.True(profile.okButton.activeSelf && !profile.buyButton.activeSelf);
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenThereAreEnoughCoins()
    {
        GameConstants.updateCoins(250);
        var profile = OpenProfile("3");
        profile.unlockItem();
        // 250 coins minus fighter "3"'s price of 200 leaves 50.
        Assert.Equal((50, true, "bought successfully"), (GameConstants.getCoins(), GameConstants.isItemUnlocked("Player16"), profile.status.text));
        Assert.True(profile.locks[2] == null && profile.okButton.activeSelf);

        profile.ItemButtonClicked(new GameObject("4"));
        profile.unlockItem();
        // Fighter "4" costs 300, more than the 50 left, so nothing changes.
        Assert.Equal((50, false, "not enough Coins"), (GameConstants.getCoins(), GameConstants.isItemUnlocked("Player17"), profile.status.text));
        Assert.True(profile.locks[3] != null && profile.buyButton.activeSelf);
        // The status message is cleared by an Invoke that falls due within half a second.
        MonoBehaviour.PassTime(0.5f);
        Assert.Equal(string.Empty, profile.status.text);
    }

    [Fact]
    public void OkSavesTheNameAndFighterThenCloses()
    {
        var profile = OpenProfile("2");
        profile.nameLabel.text = "Zed";
        profile.okBtnClicked();
        // Fighter "2" is saved as id 15, and the header's avatar follows it at once.
        Assert.Equal(("Zed", 15, "2"), (GameConstants.getPlayerName(), GameConstants.getCurrentPlayer(), header.PlayerAvatar.sprite.name));
        // The profile closes and the main menu opens only when a delayed Invoke runs.
        MonoBehaviour.PassTime(1);
        Assert.True(GameObject.FindGameObjectWithTag("Menus/MainMenu") != null && UserProfileData.Share == null);

        profile = OpenProfile();
        profile.nameLabel.text = string.Empty;
        profile.okBtnClicked();
        // An empty name saves nothing, so the name and fighter from the first OK remain.
        Assert.Equal(("Zed", 15), (GameConstants.getPlayerName(), GameConstants.getCurrentPlayer()));
    }

    [Fact]
    public void BackOpensTheMainMenu()
    {
        OpenProfile().backButtonClicked();
        Assert.True(GameObject.FindGameObjectWithTag("Menus/MainMenu") != null && UserProfileData.Share == null);
    }

    [Fact]
    public void AnAdUnlocksTheChosenFighterForFree()
    {
        var profile = OpenProfile("5");
        profile.unlockItemThroughAdd();
        Assert.Equal((true, 0), (GameConstants.isItemUnlocked("Player18"), GameConstants.getCoins()));
        Assert.True(profile.locks[4] == null && profile.okButton.activeSelf);
    }

    [Fact]
    public void HomeLoadsTheMainMenuSceneOnlyFromTheMainMenu()
    {
        // Outside MAIN_MENU, no new scene loads, and loadedScene stays "Menu" from the
        // constructor.
        foreach (var state in new[] { MenuManager.MenuState.NONE, MenuManager.MenuState.PLAYER_POSTCUSTOM_MENU })
        {
            MenuManager.state = state;
            header.homeButtonClicked();
            Assert.Equal("Menu", SceneManager.loadedScene);
        }
        MenuManager.state = MenuManager.MenuState.MAIN_MENU;
        header.homeButtonClicked();
        Assert.Equal("MainMenu", SceneManager.loadedScene);
    }

    [Fact]
    public void AdButtonsReachTheAdController()
    {
        var output = new StringWriter();
        // Debug.Log writes to Console, so capturing Console.Out counts AdController's log line.
        // Two presses give two lines.
        Console.SetOut(output);
        header.WatchVideoAdsClicked();
        header.moreGamesButtonClicked();
        Assert.Equal(2, output.ToString().Split("No ad is shown for OnRewarded").Length - 1);
    }
}
