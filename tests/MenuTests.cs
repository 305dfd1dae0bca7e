// The start, the main menu, the level selection and the target page.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own Game in a using declaration. Disposing it restores the console and
/// deletes the saved-data file. Game turns off parallel test runs because the console capture and
/// the saved-data path are shared by the whole process.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartShowsTheMainMenuSeedsBagsPlaysMusicAndAsksForTheBanner()
    {
        // With no saved data, the start is expected to write 4 bags and 0 coins, play the
        // background music and print a banner request.
        using var game = new Game();
        Assert.Equal("MainMenuPage", game.Screens());
        // The 4 is seeded only on this empty start; a saved count, even 0, is kept, as the next
        // test checks.
        Assert.Equal(4, PlayerPrefs.GetInt("Bag"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Contains("sound: BackgroundMusic", game.Printed);
        Assert.Contains("ad: request banner", game.Printed);
        Assert.Equal("SoundOn", game.Sprite("SoundButton"));
        Assert.Equal("MusicOn", game.Sprite("MusicButton"));
    }

    [Fact]
    public void StartFollowsTheSavedSoundAndMusicAndKeepsTheSavedBags()
    {
        // The lambda runs before Host is created, so the start reads these values as if an earlier
        // session had saved them.
        using var game = new Game(() =>
        {
            // Both flags are stored as the strings "false" and "true", the same form the sound and
            // music buttons write later.
            PlayerPrefs.SetString("MusicSoundEnable", "false");
            PlayerPrefs.SetString("MusicEnable", "false");
            PlayerPrefs.SetInt("Bag", 0);
        });
        Assert.Contains("sound paused: BackgroundMusic", game.Printed);
        Assert.Equal("SoundOff", game.Sprite("SoundButton"));
        Assert.Equal("MusicOff", game.Sprite("MusicButton"));
        // The default of -1 tells a stored 0 apart from a missing key, so this proves the saved 0
        // was not replaced by the seed.
        Assert.Equal(0, PlayerPrefs.GetInt("Bag", -1));
        // With effects off, a button tap prints no ButtonTap sound.
        Assert.DoesNotContain("sound: ButtonTap", game.Do("tap PlayButton"));
    }

    [Fact]
    public void SoundButtonFlipsItsSpriteSavesTheChoiceAndSilencesEffects()
    {
        using var game = new Game();
        game.Do("tap SoundButton");
        Assert.Equal("SoundOff", game.Sprite("SoundButton"));
        Assert.Equal("false", PlayerPrefs.GetString("MusicSoundEnable"));
        // The muting of effects is checked through another button's tap sound, not through the
        // sound button itself.
        Assert.DoesNotContain("sound: ButtonTap", game.Do("wait 1", "tap MoreAppsButton"));

        // A second tap flips the setting back, so the button toggles and saves its state each
        // time.
        game.Do("tap SoundButton");
        Assert.Equal("SoundOn", game.Sprite("SoundButton"));
        Assert.Equal("true", PlayerPrefs.GetString("MusicSoundEnable"));
        Assert.Contains("sound: ButtonTap", game.Do("wait 1", "tap MoreAppsButton"));
    }

    [Fact]
    public void MusicButtonPausesAndPlaysTheMusicAndSavesTheChoice()
    {
        using var game = new Game();
        // Turning music off is printed as a pause of the same BackgroundMusic clip, and turning it
        // on prints it playing again.
        Assert.Contains("sound paused: BackgroundMusic", game.Do("tap MusicButton"));
        Assert.Equal("MusicOff", game.Sprite("MusicButton"));
        Assert.Equal("false", PlayerPrefs.GetString("MusicEnable"));

        Assert.Contains("sound: BackgroundMusic", game.Do("tap MusicButton"));
        Assert.Equal("MusicOn", game.Sprite("MusicButton"));
        Assert.Equal("true", PlayerPrefs.GetString("MusicEnable"));
    }

    [Fact]
    public void MoreAppsOpensTheAddress()
    {
        using var game = new Game();
        // The address is checked through the host's printed output.
        Assert.Contains("open url: https://example.com/more-apps", game.Do("tap MoreAppsButton"));
    }

    [Fact]
    public void BackKeyQuitsOnlyFromTheMainMenu()
    {
        using var game = new Game();
        // Escape on the level selection leaves Quit false. It sets Quit only after HomeButton has
        // returned to the main menu.
        game.Do("tap PlayButton", "key escape");
        Assert.False(game.Host.Quit);
        game.Do("tap HomeButton", "key escape");
        Assert.True(game.Host.Quit);
    }

    [Fact]
    public void LevelSelectionLocksUnplayedLevelsShowsStarsAndGoesHome()
    {
        // The saved Level unlocks buttons up to Level + 1, here 1 and 2. LevelButton_1 holds a
        // coin score for level 1, and 12 shows as two full stars out of three.
        using var game = new Game(() =>
        {
            PlayerPrefs.SetInt("Level", 1);
            PlayerPrefs.SetInt("LevelButton_1", 12);
        });
        game.Do("tap PlayButton");
        Assert.Equal("LevelSelectionPage", game.Screens());
        Assert.True(Game.Button("LevelButton_1").interactable);
        Assert.True(Game.Button("LevelButton_2").interactable);
        Assert.False(Game.Button("LevelButton_3").interactable);
        Assert.False(Game.Button("LevelButton_10").interactable);
        // The lock of an unlocked level is not found by name, while a locked level's lock shows
        // the Lock sprite.
        Assert.Null(GameObject.Find("L2Lock"));
        Assert.Equal("Lock", game.Sprite("L3Lock"));
        Assert.Equal("FullStar", game.Sprite("L1Star1"));
        Assert.Equal("FullStar", game.Sprite("L1Star2"));
        Assert.Equal("BlankStar", game.Sprite("L1Star3"));
        // Level 2 is unlocked but has no saved score, so all its stars are blank.
        Assert.Equal("BlankStar", game.Sprite("L2Star1"));

        game.Do("tap HomeButton");
        Assert.Equal("MainMenuPage", game.Screens());
    }

    [Fact]
    public void ChoosingALevelShowsItsTargetsAndBackReturns()
    {
        using var game = new Game(() =>
        {
            PlayerPrefs.SetInt("Level", 4);
            PlayerPrefs.SetInt("Coin", 35);
        });
        game.Do("tap PlayButton", "tap LevelButton_5");
        Assert.Equal("TargetPage", game.Screens());
        Assert.Equal("5", game.Text("LevelText"));
        Assert.Equal("4", game.Text("CustomersText"));
        Assert.Equal("4", game.Text("RequiredBagsText"));
        Assert.Equal("35", game.Text("CoinsText"));
        // The coin count comes from the saved 35, and the bag count from the start seed of 4.
        Assert.Equal("4", game.Text("BagsText"));

        game.Do("tap TargetBackButton");
        Assert.Equal("LevelSelectionPage", game.Screens());
    }

    [Fact]
    public void BuyingABagCostsFiveCoins()
    {
        // 12 coins minus the price of 5 leaves 7, and the bag count goes from the seeded 4 to 5.
        // Both are shown and saved.
        using var game = new Game(() => PlayerPrefs.SetInt("Coin", 12));
        game.Do("tap PlayButton", "tap LevelButton_1", "tap BagButton");
        Assert.Equal("7", game.Text("CoinsText"));
        Assert.Equal("5", game.Text("BagsText"));
        Assert.Equal(7, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(5, PlayerPrefs.GetInt("Bag"));
    }

    [Fact]
    public void BagPurchaseStopsAtTwentyBagsAndAtTooFewCoins()
    {
        // At 20 bags the purchase is refused with the sufficient-bags popup, even with 50 coins to
        // spend.
        using var game = new Game(() =>
        {
            PlayerPrefs.SetInt("Coin", 50);
            PlayerPrefs.SetInt("Bag", 20);
        });
        game.Do("tap PlayButton", "tap LevelButton_1", "tap BagButton");
        Assert.Equal("TargetPage, SufficientBagsPopUp", game.Screens());
        Assert.Equal(50, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(20, PlayerPrefs.GetInt("Bag"));
        game.Do("tap SufficientBagsCloseButton");
        Assert.Equal("TargetPage", game.Screens());

        // Saved values change mid-test, and the bag button reads them at each tap.
        PlayerPrefs.SetInt("Bag", 3);
        PlayerPrefs.SetInt("Coin", 5);
        // With exactly 5 coins the bag is still bought (3 to 4), and the insufficient-coin popup
        // opens.
        game.Do("tap BagButton");
        Assert.Equal("TargetPage, InsufficientCoin", game.Screens());
        Assert.Equal(4, PlayerPrefs.GetInt("Bag"));
        // At the now empty coin count, another tap buys nothing.
        game.Do("tap InsufficientCoinOkButton", "tap BagButton");
        Assert.Equal(4, PlayerPrefs.GetInt("Bag"));

        // With 4 coins the tap neither buys a bag nor leaves a popup open.
        PlayerPrefs.SetInt("Coin", 4);
        game.Do("tap InsufficientCoinOkButton", "tap BagButton");
        Assert.Equal("TargetPage", game.Screens());
        Assert.Equal(4, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(4, PlayerPrefs.GetInt("Bag"));
    }

    [Fact]
    public void PlayStartsTheLevelWithTheCalculator()
    {
        using var game = new Game();
        // Level 1 starts with the calculator rather than the barcode scanner, and it has one
        // customer.
        game.Do("tap PlayButton", "tap LevelButton_1", "tap TargetPlayButton");
        Assert.Equal("GamePlay", game.Screens());
        Assert.True(GameManager.instance.gamePlayPage.activeSelf);
        Assert.True(GameManager.instance.calculator.activeInHierarchy);
        Assert.False(GameManager.instance.barcodeScanner.activeInHierarchy);
        Assert.Equal("1", game.Text("TotalCustomersText"));
    }

    [Fact]
    public void PlayCheckNeedsTheBagsAndPicksTheToolByLevel()
    {
        using var game = new Game(() =>
        {
            // Level 9 saved unlocks level 9. With 3 bags, level 3 starts, with the scanner.
            PlayerPrefs.SetInt("Level", 9);
            PlayerPrefs.SetInt("Bag", 3);
            PlayerPrefs.SetInt("Coin", 5);
        });
        game.Do("tap PlayButton", "tap LevelButton_3", "tap TargetPlayButton");
        Assert.True(GameManager.instance.barcodeScanner.activeInHierarchy);
        Assert.False(GameManager.instance.calculator.activeInHierarchy);

        // Pause then MainMenuButton leads to the level selection. Level 9 refuses to start with
        // the same 3 bags.
        game.Do("tap PauseButton", "tap MainMenuButton", "tap LevelButton_9", "tap TargetPlayButton");
        Assert.Equal("TargetPage, InsufficientBagsPopUp", game.Screens());
        game.Do("tap InsufficientBagsCloseButton");
        Assert.Equal("TargetPage", game.Screens());

        // With neither bags nor coins, a separate popup names both shortages.
        PlayerPrefs.SetInt("Bag", 0);
        PlayerPrefs.SetInt("Coin", 0);
        game.Do("tap TargetBackButton", "tap LevelButton_9", "tap TargetPlayButton");
        Assert.Equal("TargetPage, InsufficientBagsAndCoin", game.Screens());

        // 5 bags let level 9 start even with 0 coins, so its need lies above 3 and at most 5.
        // Level 9, like level 1, uses the calculator.
        PlayerPrefs.SetInt("Bag", 5);
        game.Do("tap TargetBackButton", "tap LevelButton_9", "tap TargetPlayButton");
        Assert.Equal("GamePlay", game.Screens());
        Assert.True(GameManager.instance.calculator.activeInHierarchy);
    }

    [Fact]
    public void CoinBonusStartsAnHourTimerThatAddsFifteenCoinsOnceAfterARestart()
    {
        // With no bags or coins, Play opens the bags-and-coins popup, and its FreeCoinsButton is
        // tapped. After 20 seconds only the target page is left.
        using var game = new Game(() => PlayerPrefs.SetInt("Bag", 0));
        game.Do("tap PlayButton", "tap LevelButton_1", "tap TargetPlayButton", "tap FreeCoinsButton", "wait 20");
        Assert.Equal("TargetPage", game.Screens());
        // The running timer is marked by the string "True", and no coins are paid before the hour
        // passes.
        Assert.Equal("True", PlayerPrefs.GetString("DateTimeControl"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));

        // sysString holds a DateTime in ToBinary form. Backdating it by 61 minutes makes the hour
        // look elapsed when Restart builds a new Host on the same saved data.
        PlayerPrefs.SetString("sysString", DateTime.Now.AddMinutes(-61).ToBinary().ToString());
        game.Restart();
        game.Do("wait 30");
        // 15 coins are paid and the flag goes back to "False", ending the timer.
        Assert.Equal(15, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("False", PlayerPrefs.GetString("DateTimeControl"));
    }
}
