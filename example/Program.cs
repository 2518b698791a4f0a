// Plays the engine's part for the menu scene: makes its objects with blank art, steps frames, and clicks as a player would.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The run only ends once something calls Application.LoadLevel after the first image button is
/// clicked, since Main steps frames until that happens.
/// </summary>
static class Program
{
    static T Add<T>() where T : MonoBehaviour
    {
        GameObject gameObject = new GameObject();
        gameObject.AddComponent<Renderer>();
        return gameObject.AddComponent<T>();
    }

    static void Show(string page)
    {
        Console.WriteLine(page + ":");
        foreach (Drawn d in Engine.drawn)
        {
            // A null text means DrawTexture made the entry, and an empty text means a button with
            // no label.
            string what = d.text != null ? (d.text == "" ? "image button" : "\"" + d.text + "\"") : "texture";
            Console.WriteLine($"  {what} at ({d.rect.x:0}, {d.rect.y:0}), {d.rect.width:0} x {d.rect.height:0}");
        }
    }

    static void Click(Drawn d)
    {
        // This clicks the centre of the drawn rect, so a rect at (100, 200) sized 80 x 40 is
        // clicked at (140, 220). The host answers the click in the next OnGUI pass and clears it
        // after that frame, so the following frames only let the scene react.
        Engine.Click(d.rect.x + d.rect.width / 2, d.rect.y + d.rect.height / 2);
        Engine.Run(0.1f);
    }

    static void Main()
    {
        MenuBanner banner = Add<MenuBanner>();
        MENUAD ads = Add<MENUAD>();
        Menu menu = Add<Menu>();
        // These references are set before Fill, which fills only null fields, so the menu keeps
        // the real banner and ad scripts instead of blanks.
        menu.menuBanner = banner;
        menu.ads = ads;
        Engine.Fill(menu);

        // The first frame runs Awake and Start for all three scripts, and the remaining frames let
        // the start page settle before it is listed.
        Engine.Run(2.5f);
        Show("Start page");
        Console.WriteLine("Banner shown: " + BannerView.shown);

        Click(Engine.drawn.Find(d => d.text == "Play"));
        Show("Level choice");
        // Find returns the first image button drawn on the level-choice page.
        Click(Engine.drawn.Find(d => d.text == ""));
        while (Engine.levelLoaded == null)
        {
            Engine.Step(0.05f);
        }
        Console.WriteLine("Level loaded: " + Engine.levelLoaded);
        Console.WriteLine("Banner shown: " + BannerView.shown);
        Console.WriteLine($"Ads shown: {InterstitialAd.shown} interstitial, {RevMob.fullscreensShown} full-screen");
    }
}
