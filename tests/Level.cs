using System;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds a scene's objects the way the editor would link them, and drives them as a player would.</summary>
static class Level
{
    /// <summary>A fresh run: no objects, no saved game, no ads shown.</summary>
    public static void Reset()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        new SaveGame().LoadAll();
        InterstitialAd.shown = 0;
        RevMob.fullscreensShown = 0;
        BannerView.shown = false;
    }

    /// <summary>A new object carrying the script and a Renderer; link sets the references that matter, blanks fill the rest.</summary>
    public static T Add<T>(Action<T> link = null) where T : MonoBehaviour
    {
        GameObject gameObject = new GameObject();
        gameObject.AddComponent<Renderer>();
        T script = gameObject.AddComponent<T>();
        link?.Invoke(script);
        Engine.Fill(script);
        return script;
    }

    /// <summary>The menu scene: the banner (first, since its Start clears the ShowMe that Menu.Start sets), the ads and the menu.</summary>
    public static Menu Menu()
    {
        MenuBanner banner = Add<MenuBanner>();
        MENUAD ads = Add<MENUAD>();
        return Add<Menu>(m => { m.menuBanner = banner; m.ads = ads; });
    }

    /// <summary>The ghost, placed away from the player, who carries Walk, its camera (a child) and controls.</summary>
    public static GeistKI Ghost()
    {
        Walk walk = Add<Walk>();
        walk.cam.transform.parent = walk.transform;
        return Add<GeistKI>(g =>
        {
            g.gameObject.AddComponent<Animation>();
            g.transform.position = new Vector3(100, 0, 100);
            g.walk = walk;
            g.playerPos = walk.transform;
            g.cam = walk.cam;
            g.fpc = walk.fpC;
            g.ads = Add<MENUAD>();
        });
    }

    public static int Ads => InterstitialAd.shown + RevMob.fullscreensShown;

    public static Drawn Drawn(string text) => Engine.drawn.Find(d => d.text == text);

    /// <summary>Clicks the middle of what was drawn; the next frame answers it and the one after draws the outcome.</summary>
    public static void Click(Drawn drawn)
    {
        Engine.Click(drawn.rect.x + drawn.rect.width / 2, drawn.rect.y + drawn.rect.height / 2);
        Engine.Run(0.1f);
    }

    public static void Click(string text) => Click(Drawn(text));

    /// <summary>Clicks the menu's slider at top y (share of the screen) at a fraction of its width.</summary>
    public static void Slide(float y, float fraction)
    {
        Engine.Click(Screen.width * 0.3f + Screen.width * 0.4f * fraction, Screen.height * (y + 0.05f));
        Engine.Run(0.1f);
    }

    public static void Seen(Component c, bool seen = true) => c.GetComponent<Renderer>().isVisible = seen;

    public static void Enter(Component trigger) => trigger.gameObject.SendMessage("OnTriggerEnter");

    public static void Exit(Component trigger) => trigger.gameObject.SendMessage("OnTriggerExit");
}
