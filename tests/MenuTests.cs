using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MenuTests
{
    public MenuTests() => Level.Reset();

    static List<Drawn> Tiles() => Engine.drawn.FindAll(d => d.text == "");

    [Fact]
    public void FirstTile_FadesAndLoadsStartLevel_HidingTheBanner()
    {
        Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        Level.Click(Tiles()[0]);
        Assert.False(BannerView.shown);
        Assert.Null(Engine.levelLoaded);
        Engine.Run(1.1f);
        Assert.Equal("Start_Level", Engine.levelLoaded);
        Level.Reset();
        Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        Level.Click("Back");
        Assert.NotNull(Level.Drawn("Play"));
    }
}
