/*
 * Checks the menu scene that Level.Menu builds: the start page and its fade, the level tiles,
 * settings, credits, exit, Escape, the banner and interstitial ads, and loading saved values.
 * Tests wait two seconds after building so the opening fade is over, then click items by their
 * drawn text. Level tiles have empty text, so Tiles lists them in draw order. When a test needs a
 * second menu that reads saved values, it calls Engine.Reset alone, which keeps PlayerPrefs,
 * whereas Level.Reset wipes them.
 */
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Runs before each test, since xUnit builds a new instance per test.
    /// </summary>
    public MenuTests() => Level.Reset();

    /// <summary>
    /// On the start page index 0 is the store link; after Play, index 0 is the Start_Level tile and
    /// 1 the End_Level tile.
    /// </summary>
    static List<Drawn> Tiles() => Engine.drawn.FindAll(d => d.text == "");

    [Fact]
    public void StartPage_FadesIn_DrawsBannerAndButtons_AndLinksToTheStore()
    {
        Menu menu = Level.Menu();
        Engine.Step(0.05f);
        Assert.Contains(Engine.drawn, d => d.texture == menu.blackTex && d.color.a > 0.9f);
        Engine.Run(2);
        Assert.DoesNotContain(Engine.drawn, d => d.texture == menu.blackTex);
        Assert.Contains(Engine.drawn, d => d.texture == menu.banner);
        Assert.All(new[] { "Play", "Settings", "Credits", "Exit" }, t => Assert.NotNull(Level.Drawn(t)));
        Level.Click(Tiles()[0]);
        Assert.StartsWith("market://", Engine.urlOpened);
    }

    [Fact]
    public void FirstTile_FadesAndLoadsStartLevel_HidingTheBanner()
    {
        Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        Level.Click(Tiles()[0]);
        // The banner is hidden at once, while Start_Level loads only after the fade, within 1.1 s.
        Assert.False(BannerView.shown);
        Assert.Null(Engine.levelLoaded);
        Engine.Run(1.1f);
        Assert.Equal("Start_Level", Engine.levelLoaded);
        // Second round: Back on the level page returns to the start page.
        Level.Reset();
        Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        Level.Click("Back");
        Assert.NotNull(Level.Drawn("Play"));
    }

    [Fact]
    public void EndTile_IsLockedUntilLevelEndIsSaved()
    {
        Menu menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        Assert.Equal(menu.end_Locked, Tiles()[1].texture);
        // A locked tile ignores the click, so two seconds later nothing has loaded.
        Level.Click(Tiles()[1]);
        Engine.Run(2);
        Assert.Null(Engine.levelLoaded);

        // Writing the flag directly and then calling Engine.Reset keeps it for the rebuilt menu.
        PlayerPrefs.SetInt("level_End", 33);
        Engine.Reset();
        menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        Assert.Equal(menu.end, Tiles()[1].texture);
        Level.Click(Tiles()[1]);
        Engine.Run(1.1f);
        Assert.Equal("End_Level", Engine.levelLoaded);
    }

    [Fact]
    public void LevelStarts_ShowAnAdEveryOtherTime()
    {
        // Counts only the ads shown by tile clicks over four menus with prefs kept; two in four
        // means every other start.
        int adsAtClicks = 0;
        for (int i = 0; i < 4; i++)
        {
            Engine.Reset();
            Level.Menu();
            Engine.Run(2);
            Level.Click("Play");
            int before = Level.Ads;
            Level.Click(Tiles()[0]);
            adsAtClicks += Level.Ads - before;
        }
        Assert.Equal(2, adsAtClicks);
    }

    [Fact]
    public void Settings_SetSticksGrassAndBrightness_AndSaveForTheNextStart()
    {
        Menu menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Settings");
        Assert.True(menu.leftStick.enabled);
        // The button label shows the current state: clicking Grass Enabled turns grass off
        // (density 0), and Grass Disabled turns it back on at 0.22.
        Level.Click("Grass Enabled");
        Assert.Equal(0, menu.myTerrain.detailObjectDensity);
        Level.Click("Grass Disabled");
        Assert.Equal(0.22f, menu.myTerrain.detailObjectDensity);
        // Slide maps a fraction to x = 0.3 + 0.4 × fraction of the screen width. The brightness
        // slider at full gives flashlight 8 and scene light 0.8.
        Level.Slide(0.6f, 1);
        Assert.Equal(8, menu.flashlight.intensity, 3);
        Assert.Equal(0.8f, menu.myLight.intensity, 3);
        Level.Click("Controls");
        // In Controls, the size slider at full gives a stick 0.35 of the screen height wide; the
        // slider at 0.66 set to zero gives the stick alpha 0.05 and its back 0.0075.
        Level.Slide(0.18f, 1);
        Level.Slide(0.66f, 0);
        Engine.Step(0.05f);
        float w = Screen.height * 0.35f;
        Assert.Equal(w, menu.leftStick.pixelInset.width, 2);
        Assert.Equal(0.05f, menu.leftStick.color.a, 3);
        Assert.Equal(0.0075f, menu.backL.color.a, 4);
        // Save & Back hides the stick and saves enableGrass as 0.22.
        Level.Click("Save & Back");
        Assert.False(menu.leftStick.enabled);
        Assert.Equal(0.22f, PlayerPrefs.GetFloat("enableGrass"));

        // A new menu reads the size and flashlight back; Standard then restores a width of 0.2 of
        // the height and flashlight 5.
        Engine.Reset();
        menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Settings");
        Assert.Equal(w, menu.leftStick.pixelInset.width, 2);
        Assert.Equal(8, menu.flashlight.intensity, 3);
        Level.Click("Standard");
        Engine.Step(0.05f);
        Assert.Equal(Screen.height * 0.2f, menu.leftStick.pixelInset.width, 2);
        Assert.Equal(5, menu.flashlight.intensity);
    }

    [Fact]
    public void Controls_KeepXAndYAtLeastW()
    {
        Menu menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Settings");
        Level.Click("Controls");
        // Size goes to full, then X and Y go to zero. The saved X and Y come out equal to W rather
        // than below it, and the stick's inset x is X - W/2, centring it on X.
        Level.Slide(0.18f, 1);
        Level.Slide(0.34f, 0);
        Level.Slide(0.5f, 0);
        Engine.Step(0.05f);
        JoystickPosition jp = new JoystickPosition();
        Assert.Equal(jp.W, jp.X);
        Assert.Equal(jp.W, jp.Y);
        Assert.Equal(jp.X - jp.W / 2, menu.leftStick.pixelInset.x, 2);
    }

    [Fact]
    public void Credits_ShowTheLines_AndBackReturns()
    {
        Level.Menu();
        Engine.Run(2);
        Level.Click("Credits");
        Assert.NotNull(Level.Drawn("Created By"));
        Assert.Null(Level.Drawn("Play"));
        Level.Click("Back");
        Assert.NotNull(Level.Drawn("Play"));
    }

    [Fact]
    public void Exit_PlaysClickShowsAdFadesAndQuits()
    {
        Menu menu = Level.Menu();
        Engine.Run(2);
        int before = Level.Ads;
        Level.Click("Exit");
        Assert.True(menu.klickSound.isPlaying);
        Assert.Equal(before + 1, Level.Ads);
        Assert.False(Engine.quitAsked);
        Engine.Run(1.1f);
        Assert.True(Engine.quitAsked);
    }

    [Fact]
    public void Escape_QuitsFromTheStartPage_AndReturnsToItFromAnyOther()
    {
        Menu menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Settings");
        // Escape on Settings returns to the start page, hides the stick and zeroes the flashlight
        // without quitting. Backspace on the start page then quits within 1.1 s.
        Engine.Press(KeyCode.Escape);
        Engine.Step(0.05f);
        Assert.NotNull(Level.Drawn("Play"));
        Assert.False(menu.leftStick.enabled);
        Assert.Equal(0, menu.flashlight.intensity);
        Assert.False(Engine.quitAsked);
        Engine.Press(KeyCode.Backspace);
        Engine.Run(1.1f);
        Assert.True(Engine.quitAsked);
    }

    [Fact]
    public void Banner_ShowsWhileTheMenuAsks_HidesWhenALevelStarts_AndIsNotMadeTwice()
    {
        Level.Menu();
        Engine.Step(0.05f);
        Assert.True(BannerView.shown);
        Engine.Run(2);
        Level.Click("Play");
        Level.Click(Tiles()[0]);
        Engine.Step(0.05f);
        Assert.False(BannerView.shown);
        // Counts the live banners after the first menu; a second menu after Engine.Reset must not
        // add one.
        int banners = BannerView.live;
        Engine.Reset();
        Level.Menu();
        Engine.Step(0.05f);
        Assert.Equal(banners, BannerView.live);
    }

    [Fact]
    public void Interstitials_AlternateBetweenRevMobAndAdMob_AndShowOnce()
    {
        var paths = new List<string>();
        // Two fresh runs. One must use RevMob and the other AdMob, in either order, so the names
        // are sorted before comparing.
        for (int i = 0; i < 2; i++)
        {
            Level.Reset();
            MENUAD ads = Level.Add<MENUAD>();
            Engine.Step(0.05f);
            int atStart = Level.Ads;
            // The second call in the same run adds no ad.
            ads.ShowTheAd();
            ads.ShowTheAd();
            Assert.Equal(atStart + 1, Level.Ads);
            paths.Add(RevMob.fullscreensShown == 1 ? "RevMob" : "AdMob");
        }
        Assert.Equal(new[] { "AdMob", "RevMob" }, paths.OrderBy(p => p));
    }

    [Fact]
    public void Saves_FallBackWhenMissing()
    {
        SaveGame saveGame = new SaveGame();
        // Out-of-range saves fall back: invert_Mouse 2 reads as 3 and sensitivity 0.5 as 10, while
        // 5 and 4 are kept as saved.
        PlayerPrefs.SetInt("invert_Mouse", 2);
        PlayerPrefs.SetFloat("sensitivity", 0.5f);
        saveGame.LoadAll();
        Assert.Equal(3, saveGame.InvertMouse);
        Assert.Equal(10, saveGame.Sensitivity);
        PlayerPrefs.SetInt("invert_Mouse", 5);
        PlayerPrefs.SetFloat("sensitivity", 4);
        saveGame.LoadAll();
        Assert.Equal(5, saveGame.InvertMouse);
        Assert.Equal(4, saveGame.Sensitivity);

        // With no saved joystick values, W defaults to 0.2 of the screen height and Flashlight to
        // 5.
        JoystickPosition jp = new JoystickPosition();
        jp.Load();
        Assert.Equal(Screen.height * 0.2f, jp.W);
        Assert.Equal(5, jp.Flashlight);
    }
}
