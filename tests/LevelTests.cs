/*
 * Drives single level pieces through Level and Engine, checking the saved flags, drawn labels,
 * sounds, fades and level loads each one produces. Every test starts from Level.Reset, builds
 * objects with Level.Add, steps one 0.05 s frame, then enters triggers, marks renderers seen and
 * holds Use as a player would. Progress lives in Boot_base, DiamondBase, Bonus_Base and
 * PlayerPrefs, and a fresh Boot_base reads what an earlier one wrote. That is why looping tests
 * reset between rounds and the last test puts its Bonus_Base flag back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a fresh run.
    /// </summary>
    public LevelTests() => Level.Reset();

    /// <summary>
    /// Puts the player inside the trigger, marks the given renderer visible and holds Use, so the
    /// frames that follow see all three together.
    /// </summary>
    static void Use(Component trigger, Transform seen)
    {
        Level.Enter(trigger);
        Level.Seen(seen);
        Engine.Hold("Use", true);
    }

    [Fact]
    public void BoatPart_UsedInView_TicksItsLabelSetsItsFlagOnce_AndGoes()
    {
        // Clears the shared Diesel flag first, so the later true read can only come from this
        // pickup.
        new Boot_base().Diesel = false;
        Boot_Aufheben part = Level.Add<Boot_Aufheben>();
        Engine.Step(0.05f);
        Use(part, part.myObject);
        // Half a second in, the flag is set but the label is still unticked; the tick shows only
        // after another second.
        Engine.Run(0.5f);
        Assert.True(new Boot_base().Diesel);
        Assert.NotNull(Level.Drawn("[  ] Diesel"));
        // Stopping the pickup's sound by hand and finding it still stopped a second later shows
        // that the pickup does not fire again while Use stays held.
        part.myAudio.Stop();
        Engine.Run(1);
        Assert.NotNull(Level.Drawn("[X] Diesel"));
        Assert.False(part.myAudio.isPlaying);
        // About 4.5 s after use, the pickup object itself has been destroyed.
        Engine.Run(3);
        Assert.True(Engine.IsDestroyed(part));
    }

    [Fact]
    public void BoatParts_SetTheFlagOfTheirId()
    {
        // Indexed by id - 1: id 1 is Keys, 2 is Oil and 3 is Spark Plug, matching the Key, Oil and
        // Plug flags checked below.
        string[] names = { "Keys", "Oil", "Spark Plug" };
        for (int id = 1; id <= 3; id++)
        {
            // Clears all three shared flags; parts then reads back whatever the pickup set.
            Boot_base parts = new Boot_base { Key = false, Oil = false, Plug = false };
            Boot_Aufheben part = Level.Add<Boot_Aufheben>(p => p.id = id);
            Engine.Step(0.05f);
            Use(part, part.myObject);
            Engine.Run(1.5f);
            // For id 2 the expected values are false, true, false, so only the flag of the used id
            // may change.
            Assert.Equal(new[] { id == 1, id == 2, id == 3 }, new[] { parts.Key, parts.Oil, parts.Plug });
            Assert.NotNull(Level.Drawn("[X] " + names[id - 1]));
            // The constructor's Reset ran only once, so each round clears the engine and prefs
            // itself before the next id.
            Level.Reset();
        }
    }

    [Fact]
    public void Boat_NamesExactlyThePartsStillMissing()
    {
        // Indexed by the held bitmask; each sentence names only the parts still missing.
        string[] said = { "I need Oil, Diesel and a Spark Plug", "I need Diesel and a Spark Plug", "I need Oil and a Spark Plug",
            "I need a Spark Plug", "I need Oil and Diesel", "I need Diesel", "I need Oil" };
        for (int held = 0; held < 7; held++)
        {
            Level.Reset();
            Boot_Trigger boat = Level.Add<Boot_Trigger>();
            Engine.Step(0.05f);
            // The object is built only for its setters; the flags they write are shared, so the
            // instance itself is dropped.
            new Boot_base { Oil = (held & 1) != 0, Diesel = (held & 2) != 0, Plug = (held & 4) != 0 };
            Level.Enter(boat);
            Engine.Step(0.05f);
            Assert.NotNull(Level.Drawn(said[held]));
        }
    }

    [Fact]
    public void Boat_WithAllParts_MovesTheGhostAwayFadesAndLoadsEndLevel()
    {
        Boot_Trigger boat = Level.Add<Boot_Trigger>();
        Engine.Step(0.05f);
        new Boot_base { Oil = true, Diesel = true, Plug = true };
        Level.Enter(boat);
        // One second in, the ghost is at x -1000 and a black overlay is over 0.4 opaque, but
        // nothing is loaded; End_Level loads by 2.3 s.
        Engine.Run(1);
        Assert.Equal(-1000, boat.ghost.position.x);
        Assert.Contains(Engine.drawn, d => d.texture == boat.blackTex && d.color.a > 0.4f);
        Assert.Null(Engine.levelLoaded);
        Engine.Run(1.3f);
        Assert.Equal("End_Level", Engine.levelLoaded);
    }

    [Fact]
    public void Doors_StayShutWithoutTheKey_AndOpenWithIt_OneTryPerEntry()
    {
        Boot_OpenDoor door = Level.Add<Boot_OpenDoor>();
        IronDoor_open iron = Level.Add<IronDoor_open>();
        Engine.Step(0.05f);
        // Use is held before either entry, so each Enter is answered on the next frame.
        Engine.Hold("Use", true);
        Level.Enter(door);
        Engine.Step(0.05f);
        Assert.True(door.audioSource.isPlaying);
        Assert.Equal(door.clipA, door.audioSource.clip);
        Assert.False(door.animation1.isPlaying);
        // Stopping the sound and stepping again shows that staying inside the trigger does not
        // retry; only a new Enter does.
        door.audioSource.Stop();
        Engine.Step(0.05f);
        Assert.False(door.audioSource.isPlaying);

        // With the shared Key flag set, a fresh Enter on each door plays clipB and its opening
        // animations.
        new Boot_base().Key = true;
        Level.Enter(door);
        Level.Enter(iron);
        Engine.Step(0.05f);
        Assert.Equal(door.clipB, door.audioSource.clip);
        Assert.True(door.audioSource.isPlaying && door.animation1.isPlaying);
        Assert.Equal(iron.clipB, iron.audioSource.clip);
        Assert.True(iron.animation1.isPlaying && iron.animation2.isPlaying);
    }

    [Fact]
    public void RandomSetUp_DestroysAOrBNeverBoth_AndItself()
    {
        // Runs thirty rounds because the choice is random; the XOR fails if both objects or
        // neither were destroyed.
        for (int i = 0; i < 30; i++)
        {
            Boot_RandomDestroy setUp = Level.Add<Boot_RandomDestroy>();
            Engine.Step(0.05f);
            Assert.True(Engine.IsDestroyed(setUp.a) ^ Engine.IsDestroyed(setUp.b));
            Assert.True(Engine.IsDestroyed(setUp));
        }
    }

    [Fact]
    public void LevelExit_MovesTheGhostAwayFadesAndLoadsEndLevel()
    {
        // Same ending as the boat but quicker: the ghost moves on y, not x, and End_Level loads
        // between 0.5 s and 1.1 s.
        GoBootLevel exit = Level.Add<GoBootLevel>();
        Engine.Step(0.05f);
        Level.Enter(exit);
        Engine.Run(0.5f);
        Assert.Equal(-1000, exit.ghost.position.y);
        Assert.Contains(Engine.drawn, d => d.texture == exit.blackTex && d.color.a > 0.4f);
        Assert.Null(Engine.levelLoaded);
        Engine.Run(0.6f);
        Assert.Equal("End_Level", Engine.levelLoaded);
    }

    [Fact]
    public void StarDoor_CountsEachFragmentOnce_AndOpensWithFivePlaced()
    {
        starDoor door = Level.Add<starDoor>();
        // All five fragments point at the same door, which does the counting.
        List<starFragment> fragments = Enumerable.Range(0, 5).Select(_ => Level.Add<starFragment>(f => f.door = door)).ToList();
        Engine.Step(0.05f);
        float left = door.doorL.localPosition.z, right = door.doorR.localPosition.z;
        // Each fragment is entered, looked at and given 0.1 s, one after another.
        foreach (starFragment fragment in fragments)
        {
            Level.Enter(fragment);
            Level.Seen(fragment.fragment);
            Engine.Run(0.1f);
        }
        Assert.Equal(5, door.AllStars);
        Assert.NotNull(Level.Drawn("[5/5] STAR FRAGMENT"));
        Assert.Contains(Engine.drawn, d => d.texture == door.s5);
        // At the door, st5 shows at once. The opening sound starts between 0.9 s and 1.1 s, and by
        // about 5.25 s the left half has moved +1 along z and the right half -1.
        Level.Enter(door);
        Level.Seen(door.sBase);
        Engine.Step(0.05f);
        Assert.True(door.st5.GetComponent<Renderer>().enabled);
        Engine.Run(0.9f);
        Assert.False(door.audioOpen.isPlaying);
        Engine.Run(0.2f);
        Assert.True(door.audioOpen.isPlaying);
        Engine.Run(4.1f);
        Assert.Equal(left + 1, door.doorL.localPosition.z);
        Assert.Equal(right - 1, door.doorR.localPosition.z);
    }

    [Fact]
    public void Candles_LightTheHoldersWhileHeld_AndTheLastPlaysTheEnding()
    {
        DiamondEnde ending = Level.Add<DiamondEnde>();
        List<DiamondPlace> holders = Enumerable.Range(0, 5).Select(_ => Level.Add<DiamondPlace>()).ToList();
        Engine.Step(0.05f);
        // The first holder is entered and seen while no candles are counted, so its light stays
        // off. Setting the shared DiamondCounter to 5 then lights it within half a second while
        // the player stays there.
        Level.Enter(holders[0]);
        Level.Seen(holders[0].diamondBasis);
        Engine.Step(0.05f);
        Assert.False(holders[0].myLight.enabled);
        new DiamondBase().DiamondCounter = 5;
        Engine.Run(0.5f);
        Assert.True(holders[0].myLight.enabled && holders[0].myDiamond.GetComponent<Renderer>().enabled);
        Assert.NotNull(Level.Drawn("[4/4] Candle"));

        // Entering and seeing every holder, the first one included, finishes the set. Within 0.1 s
        // completed is saved as 33 and the ghost is sent to x -1000.
        holders.ForEach(h => { Level.Enter(h); Level.Seen(h.diamondBasis); });
        Engine.Run(0.1f);
        Assert.Equal(33, PlayerPrefs.GetInt("completed"));
        Assert.Equal(-1000, ending.ghost.position.x);
        // Measured from the last entry: the ending animation and mesh are on by 3.1 s, the black
        // fade is drawing by 17.6 s, and winGame loads by 20.2 s.
        Engine.Run(3);
        Assert.True(ending.endAnimation.isPlaying && ending.meshrenderer.enabled);
        Engine.Run(14.5f);
        Assert.Contains(Engine.drawn, d => d.texture == ending.blackTex && d.color.a > 0);
        Assert.Null(Engine.levelLoaded);
        Engine.Run(2.6f);
        Assert.Equal("winGame", Engine.levelLoaded);
    }

    [Fact]
    public void GameOver_FadesInAndOut_ThenLoadsTheMenu()
    {
        Level.Add<GameOver_Level>();
        // At 5.5 s the Game Over text is more than 0.7 opaque and nothing is loaded yet; Menu
        // loads by 7.7 s.
        Engine.Run(5.5f);
        Assert.True(Level.Drawn("Game Over").color.a > 0.7f);
        Assert.Null(Engine.levelLoaded);
        Engine.Run(2.2f);
        Assert.Equal("Menu", Engine.levelLoaded);
        Level.Reset();
        // With gameOver false, the same object shows Thanks for Playing instead.
        Level.Add<GameOver_Level>(g => g.gameOver = false);
        Engine.Step(0.05f);
        Assert.NotNull(Level.Drawn("Thanks for Playing"));
    }

    [Fact]
    public void LevelEndReached_UnlocksTheMenusEndTile()
    {
        Level.Add<SaveMe>(s => s.levelID = 3);
        Engine.Step(0.05f);
        Assert.Equal(33, PlayerPrefs.GetInt("level_End"));
        // Uses Engine.Reset alone, not Level.Reset, so PlayerPrefs keep level_End for the rebuilt
        // menu.
        Engine.Reset();
        Menu menu = Level.Menu();
        Engine.Run(2);
        Level.Click("Play");
        // The second blank-text drawing on the level page is the end tile.
        Assert.Equal(menu.end, Engine.drawn.FindAll(d => d.text == "")[1].texture);
    }

    [Fact]
    public void LevelReached_SavesTheFlagOfItsId()
    {
        // Two markers in one frame: id 2 writes level_Two and id 7 writes level_Bonus_playable,
        // while neither touches level_End.
        Level.Add<SaveMe>(s => s.levelID = 2);
        Level.Add<SaveMe>(s => s.levelID = 7);
        Engine.Step(0.05f);
        Assert.Equal(33, PlayerPrefs.GetInt("level_Two"));
        Assert.Equal(33, PlayerPrefs.GetInt("level_Bonus_playable"));
        Assert.Equal(0, PlayerPrefs.GetInt("level_End"));
    }

    [Fact]
    public void BonusStart_MovesThePlayerAndHidesTheBoat_UnlessLevelTwoIsDone()
    {
        // With no save, start-up saves level_Bonus, hides the boat's renderer, moves the player to
        // the marker's z of 7 and destroys the marker.
        StartUnnormal start = Level.Add<StartUnnormal>();
        start.transform.position = new Vector3(5, 0, 7);
        Engine.Step(0.05f);
        Assert.Equal(33, PlayerPrefs.GetInt("level_Bonus"));
        Assert.False(start.boot.GetComponent<Renderer>().enabled);
        Assert.Equal(7, start.player.position.z);
        Assert.True(Engine.IsDestroyed(start));

        // With level two saved, flag 0 leaves the marker alive and level_Bonus at 0. Flag 1 sets
        // StartUnnormal, so the marker acts as in the fresh case.
        for (int flag = 0; flag < 2; flag++)
        {
            Level.Reset();
            new SaveGame().SaveTwo();
            new Bonus_Base().StartUnnormal = flag == 1;
            start = Level.Add<StartUnnormal>();
            Engine.Step(0.05f);
            Assert.Equal(flag == 1, Engine.IsDestroyed(start));
            Assert.Equal(flag == 1 ? 33 : 0, PlayerPrefs.GetInt("level_Bonus"));
        }
        // Clears the shared Bonus_Base flag so later tests start without it.
        new Bonus_Base().StartUnnormal = false;
    }
}
