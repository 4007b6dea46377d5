/*
 * Checks the menus and services around a level: pause, the main-menu panel, skip speed, sharing,
 * ads, the remove-ads purchase, the rating prompt and the main menu's free-key timer. Ad and
 * purchase results are read back from AdmodADS.instance.shown and banner, Purchaser.willPay, the
 * prefs and which panels are active after each call. MainMenu writes a past claim time into prefs
 * before the Main scene is built, so the timer starts from it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuAndServiceTests : Game {
    [Fact]
    public void PauseMenuSkipShareAndBackToMain() {
        var (ui, _, _) = Story31();
        // While paused for three seconds, the key label keeps its value.
        string key = TextOf(ui.key.transform.GetChild(2).gameObject);
        ui.Pause(true);
        Host.Run(3);
        Assert.Equal(key, TextOf(ui.key.transform.GetChild(2).gameObject));
        ui.Pause(false);
        // The main-menu panel stops time at timeScale 0 and closing it restores 1. Skip then runs
        // at 10 and hides its button.
        ui.OnOpenMainmenuPanel(true);
        Assert.True(ui.mainmenuPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        ui.OnOpenMainmenuPanel(false);
        Assert.Equal(1, Time.timeScale);
        ui.Skip();
        Assert.Equal(10, Time.timeScale);
        Assert.False(ui.skipBtn.activeSelf);

        var log = new List<string>();
        // Debug output goes to the list only around OnShare and is set back to the console before
        // the assert.
        Debug.output = log.Add;
        ui.OnShare();
        Debug.output = Console.WriteLine;
        Assert.Contains("Share: no share sheet here", log);

        // Going back to Main hides the banner, shows the showBackMain ad, resets a combo of 2 to 0
        // and leaves timeScale at 1.
        Uimanager.combo = 2;
        AdmodADS.instance.banner = true;
        ui.OnBackTomainmenu();
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.False(AdmodADS.instance.banner);
        Assert.Equal("showBackMain", AdmodADS.instance.shown);
        Assert.Equal(0, Uimanager.combo);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RemoveAdsFailsUnpaidAndHidesTheAdButtonsOncePaid() {
        var (ui, _, _) = Story31();
        var shop = CompleteProject.Purchaser.instance.transform.GetChild(0);
        ui.OpenShop();
        Assert.True(shop.gameObject.activeSelf && shop.GetChild(0).gameObject.activeSelf);
        ui.ShopSetting(2);
        Assert.True(shop.GetChild(0).GetChild(2).GetChild(1).gameObject.activeSelf);
        Assert.False(shop.GetChild(0).GetChild(2).GetChild(0).gameObject.activeSelf);

        // Unpaid, the purchase shows panel child 1 and REMOVEADS stays 0. With willPay it shows
        // child 0, saves 1 and hides both ad buttons, and a later full ad leaves shown empty.
        ui.BuyRemoveADS();
        Assert.True(ui.panelAds.transform.GetChild(1).GetChild(1).gameObject.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("REMOVEADS"));
        Assert.True(ui.btnAds.activeSelf);

        CompleteProject.Purchaser.willPay = true;
        ui.BuyRemoveADS();
        Assert.True(ui.panelAds.transform.GetChild(1).GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("REMOVEADS"));
        Assert.False(ui.btnAds.activeSelf || ui.btnAdsFalse.activeSelf);
        AdmodADS.instance.ShowADFull(AdModStyle.showWin);
        Assert.Equal("", AdmodADS.instance.shown);
    }

    [Fact]
    public void AWinShowsTheFullAdOrEvery15thGameTheRating() {
        var (ui, _, choices) = Story31();
        Play(ui, choices[0]);
        Assert.Equal("showWin", AdmodADS.instance.shown);

        Host.Reset();
        // With RATING 1 and 14 story games already played, this win is the 15th, and it shows
        // rating in place of showWin.
        PlayerPrefs.SetInt("RATING", 1);
        PlayerPrefs.SetInt("Story_mod_played", 14);
        (ui, _, choices) = Story31();
        Play(ui, choices[0]);
        Assert.Equal("rating", AdmodADS.instance.shown);
    }

    [Fact]
    public void TheWatchAdButtonShowsOnceAnAdIsReadyAndTheAdLeadsToTheNextLevel() {
        // After two CheckADS calls with isShowbtnADS set, the watch button shows. Watching the ad
        // then loads a story level other than 31.
        var (ui, _, _) = Story31(u => { });
        LoadAPIID.instance.isShowbtnADS = true;
        ui.CheckADS();
        ui.CheckADS();
        Assert.True(ui.btnAdsWatch.activeSelf);
        ui.WatchADStoNext();
        Assert.StartsWith("StoryLv", SceneManager.GetActiveScene().name);
        Assert.NotEqual("StoryLv31", SceneManager.GetActiveScene().name);
    }

    static TimeDelayGetKey MainMenu(int minutesAgo) {
        // Stores a claim time minutesAgo in the past, split into six prefs from YEAR to SECOND. It
        // then builds Main with its services, sound, menu manager and the gift timer.
        var then = DateTime.Now.AddMinutes(-minutesAgo);
        foreach (var (k, v) in new[] { ("YEAR", then.Year), ("MONTH", then.Month), ("DAY", then.Day), ("HOUSE", then.Hour), ("MINUE", then.Minute), ("SECOND", then.Second) })
            PlayerPrefs.SetInt(k, v);
        Host.BeginLoad("Main");
        LevelScene.Services();
        UnityEngine.Object.Instantiate(LevelScene.Sound());
        new GameObject("UImanagerMain").AddComponent<UImanagerMain>();
        var gift = new GameObject("gift");
        gift.AddComponent<Animator>();
        var timer = gift.AddComponent<TimeDelayGetKey>();
        timer.gift = LevelScene.Ui(gift, "time");
        timer.keyPaticall = Host.Prefab("keys");
        timer.adsbtn = LevelScene.Ui(gift, "ads");
        Host.EndLoad();
        Host.Step();
        return timer;
    }

    [Fact]
    public void FreeKeysWaitTwentyNineMinutesAndAnAdTakesSixOff() {
        // Claimed ten minutes ago, the gift label turns red and no coins arrive, and an ad saves
        // TIMEADS as 23, that is 29 − 6.
        var timer = MainMenu(10);
        timer.GetGift();
        Assert.Equal(Color.red, timer.gift.GetComponent<Text>().color);
        Host.Run(3);
        Assert.Equal(0, PlayerPrefs.GetInt("COIN"));
        timer.GetADS();
        Assert.Equal(23, PlayerPrefs.GetInt("TIMEADS"));

        Host.Reset();
        // Thirty minutes is past 29, so the gift is ready. Claiming it gives 30 coins, resets
        // TIMEADS to 29 and clears isGift.
        timer = MainMenu(30);
        Assert.True(timer.isGift);
        timer.GetGift();
        Host.Run(3);
        Assert.Equal(30, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(29, PlayerPrefs.GetInt("TIMEADS"));
        Assert.False(timer.isGift);
    }
}
