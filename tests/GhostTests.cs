using System;
using UnityEngine;
using Xunit;

public class GhostTests
{
    public GhostTests() => Level.Reset();

    /// <summary>
    /// Each horizontal axis is checked on its own with 0.2 of slack, so near 15 and far 28 accept
    /// an x or z gap from 14.8 to 28.2. This is not a straight-line distance check. The height must
    /// be 1.5 to three decimals.
    /// </summary>
    static void AssertNear(GeistKI ghost, float min, float max)
    {
        Vector3 p = ghost.transform.position, player = ghost.playerPos.position;
        Assert.InRange(Math.Abs(p.x - player.x), min - 0.2f, max + 0.2f);
        Assert.InRange(Math.Abs(p.z - player.z), min - 0.2f, max + 0.2f);
        Assert.Equal(1.5f, p.y, 3);
    }

    [Fact]
    public void Ghost_WaitsHidden_ThenAppearsNearThePlayer()
    {
        GeistKI ghost = Level.Ghost();
        Engine.Step(0.05f);
        // After the first frame the ghost sits at y -5000 with a wait of 9.9 to 55 s on
        // modeCounter.
        Assert.Equal(-5000, ghost.transform.position.y);
        Assert.InRange(ghost.modeCounter, 9.9f, 55);
        // Zeroing the wait makes the ghost appear within the next two frames rather than after up
        // to 55 s.
        ghost.modeCounter = 0;
        Engine.Run(0.1f);
        AssertNear(ghost, 15, 28);
        Engine.Run(0.5f);
        Assert.Equal(2, ghost.mode);
    }

    [Fact]
    public void RageBands_ShortenTheWaitAndTheDistance()
    {
        // The four arrays are read in parallel by band. For example, rage 250 expects a first wait
        // of at most 45 and an x and z gap of 6 to 20.
        float[] rage = { 0, 150, 250, 350, 450, 600 }, wait = { 55, 50, 45, 40, 30, 20 };
        float[] near = { 15, 7, 6, 5, 4, 2 }, far = { 28, 24, 20, 16, 11, 7 };
        for (int band = 0; band < rage.Length; band++)
        {
            // The constructor resets only once per test, so each band needs its own reset and
            // ghost.
            Level.Reset();
            GeistKI ghost = Level.Ghost();
            ghost.rageState = rage[band];
            Engine.Step(0.05f);
            Assert.InRange(ghost.modeCounter, 9.9f, wait[band]);
            ghost.modeCounter = 0;
            Engine.Run(0.1f);
            AssertNear(ghost, near[band], far[band]);
        }
    }

    [Fact]
    public void Jumps_RunOut_BackToHiding()
    {
        GeistKI ghost = Level.Ghost();
        Engine.Step(0.05f);
        ghost.modeCounter = 0;
        Engine.Run(0.1f);
        int jumps = 0;
        // The cap of 200 frames (10 s at 0.05) ends the loop even if the mode never returns to 0.
        for (int frame = 0; frame < 200 && ghost.mode != 0; frame++)
        {
            // Zeroing mode 2's timer on every frame moves the ghost straight on to its next mode.
            if (ghost.mode == 2) ghost.modeCounter = 0;
            // A frame where mode is 3 but modeCheck is not counts as a jump, and one or two are
            // expected before the ghost hides.
            if (ghost.mode == 3 && ghost.modeCheck != 3) jumps++;
            Engine.Step(0.05f);
        }
        Assert.Equal(0, ghost.mode);
        Assert.InRange(jumps, 1, 2);
        Engine.Step(0.05f);
        Assert.Equal(-5000, ghost.transform.position.y);
        // Running out of jumps sends the ghost back into hiding without killing the player.
        Assert.False(ghost.walk.IsDead);
    }

    [Fact]
    public void CloseGhost_KillsThePlayer_DarkensShowsAdAndLoadsGameOver()
    {
        GeistKI ghost = Level.Ghost();
        Engine.Step(0.05f);
        // The ad count is read after the first frame, so the check below counts only the ad caused
        // by the death.
        int ads = Level.Ads;
        ghost.transform.position = new Vector3(1, 1.5f, 2);
        Engine.Step(0.05f);
        Assert.True(ghost.walk.IsDead);
        Assert.False(ghost.fpc.enabled);
        Assert.False(ghost.joy1.enabled || ghost.joy2.enabled);
        Engine.Run(3.5f);
        Vector3 look = ghost.playerPos.rotation * Vector3.forward;
        // The expression is the dot product of the look direction with (1, 0, 2)/√5, the ghost's x
        // and z direction. A value of 1 means the camera ends up turned towards about (0.447, 0,
        // 0.894).
        Assert.Equal(1, (look.x + 2 * look.z) / MathF.Sqrt(5), 2);
        Assert.Contains(Engine.drawn, d => d.texture == ghost.blackTex && d.color.a > 0);
        // At 3.5 s after the kill the screen is darkening but no level is requested yet. By 6.5 s
        // GameOver has been requested along with exactly one more ad.
        Assert.Null(Engine.levelLoaded);
        Engine.Run(3);
        Assert.Equal("GameOver", Engine.levelLoaded);
        Assert.Equal(ads + 1, Level.Ads);
    }

    [Fact]
    public void SeenGhost_RaisesItsSounds_AndShocksWhenClose()
    {
        GeistKI ghost = Level.Ghost();
        Engine.Step(0.05f);
        ghost.modeCounter = 0;
        Engine.Run(0.1f);
        Level.Seen(ghost);
        Engine.Run(0.5f);
        // Half a second of being seen lifts ghostVisibleSound to between 0.05 and 0.2.
        Assert.InRange(ghost.ghostVisibleSound.volume, 0.05f, 0.2f);
        ghost.Mode = 0;
        Engine.Step(0.05f);
        // A large timer keeps the wait from ending during the next 15.5 s. The test then places
        // the ghost at (3, 1.5, 4), which lies 5 units from the origin across x and z.
        ghost.modeCounter = 1000;
        ghost.transform.position = new Vector3(3, 1.5f, 4);
        Engine.Run(15.5f);
        Assert.Equal(ghost.shockClip, ghost.shockSnd.clip);
        Assert.True(ghost.shockSnd.isPlaying);
        Assert.InRange(ghost.schrillSound.volume, 0.3f, 0.41f);
        Level.Seen(ghost, false);
        // Once the ghost is no longer seen, 2.5 s fade schrillSound from at least 0.3 to below
        // 0.01.
        Engine.Run(2.5f);
        Assert.True(ghost.schrillSound.volume < 0.01f);
    }

    [Fact]
    public void Escape_ShowsAnAd_AndLoadsTheMenuAfterOneAndAHalfSeconds()
    {
        GeistKI ghost = Level.Ghost();
        Engine.Step(0.05f);
        int ads = Level.Ads;
        // The key counts for one frame only, because the host clears keysDown after each frame.
        Engine.Press(KeyCode.Escape);
        Engine.Run(1.4f);
        Assert.Equal(ads + 1, Level.Ads);
        Assert.Null(Engine.levelLoaded);
        // The menu request comes between 1.4 and 1.6 s after the key, while the ad is already
        // counted by 1.4 s.
        Engine.Run(0.2f);
        Assert.Equal("Menu", Engine.levelLoaded);
    }

    /// <summary>
    /// This sets the camera bob's x and steps one frame. A footstep is expected only when x changes
    /// sign, so the second Bob(-0.1) leaves the stopped sound silent.
    /// </summary>
    static void Bob(Walk walk, float x)
    {
        walk.camAnimationPos.localPosition = new Vector3(x, 0, 0);
        Engine.Step(0.05f);
    }

    [Fact]
    public void Player_StepsOnTheRightGround_RestsStanding_AndWidensTheViewWhenDead()
    {
        Walk walk = Level.Add<Walk>();
        SoundTrigger wood = Level.Add<SoundTrigger>(t => t.walk = walk);
        Engine.Step(0.05f);
        walk.playerController.velocity = new Vector3(0, 0, 2);
        Bob(walk, 0.1f);
        Assert.True(walk.cameraAnimation.IsPlaying("Camera_Run"));
        Assert.Contains(walk.laufenSound.clip, walk.walkingSound);
        Level.Enter(wood);
        // Inside the wood trigger the next sign change picks a wood clip, and after leaving it the
        // next change picks a plain walking clip again.
        Bob(walk, -0.1f);
        Assert.Contains(walk.laufenSound.clip, walk.walkingWoodSound);
        walk.laufenSound.Stop();
        Bob(walk, -0.1f);
        Assert.False(walk.laufenSound.isPlaying);
        Level.Exit(wood);
        Bob(walk, 0.1f);
        Assert.Contains(walk.laufenSound.clip, walk.walkingSound);

        walk.playerController.velocity = new Vector3(0, 0, 0);
        // This camera tilt has a quaternion x of 0.2 (about 23°). After 0.5 s at rest, the light's
        // local rotation is expected to carry the same x.
        walk.cam.transform.localRotation = new Quaternion(0.2f, 0, 0, 0.98f);
        Engine.Run(0.5f);
        Assert.True(walk.cameraAnimation.IsPlaying("Camera_Rest"));
        Assert.Equal(0.2f, walk.lightTransform.localRotation.x);

        walk.IsDead = true;
        Engine.Run(3.5f);
        Assert.True(walk.cameraAnimation.IsPlaying("Camera_Death"));
        // Three and a half seconds after death, the field of view has widened from the camera's
        // default of 60 to between 110 and 111.
        Assert.InRange(walk.cam.fieldOfView, 110, 111);
    }

    [Fact]
    public void LevelSetUp_PlacesTheSticksAndLightsFromTheSavedLayout()
    {
        PlayerPrefs.SetFloat("x", 200);
        PlayerPrefs.SetFloat("y", 150);
        PlayerPrefs.SetFloat("w", 100);
        PlayerPrefs.SetFloat("a", 0.4f);
        PlayerPrefs.SetFloat("flashlight", 6);
        Level.Menu();
        Engine.Step(0.05f);
        // Reset ends the menu scene but keeps PlayerPrefs, so the layout saved before and during
        // the menu frame reaches SetJoysticks.
        Engine.Reset();
        SetJoysticks sticks = Level.Add<SetJoysticks>();
        Engine.Step(0.05f);
        // With x 200, y 150 and w 100, the left stick is placed at (200 − 50, 150 − 50) with a
        // size of 100. backR is twice that size at (Screen.width − 300, 50). Alpha 0.4 gives backL
        // 0.06, and flashlight 6 gives the other light 0.6.
        Assert.Equal(new Rect(150, 100, 100, 100), sticks.leftStick.pixelInset);
        Assert.Equal(new Rect(Screen.width - 300, 50, 200, 200), sticks.backR.pixelInset);
        Assert.Equal(0.4f, sticks.rightStick.color.a);
        Assert.Equal(0.06f, sticks.backL.color.a, 4);
        Assert.Equal(60, sticks.flashlight.spotAngle);
        Assert.Equal(6, sticks.flashlight.intensity);
        Assert.Equal(0.6f, sticks.otherLight.intensity, 4);
    }

    [Fact]
    public void Doll_SeenAndUsed_EnragesTheGhostAndMakesItAppear()
    {
        GeistKI ghost = Level.Ghost();
        Puppe doll = Level.Add<Puppe>(p => p.geistKI = ghost);
        Engine.Step(0.05f);
        ghost.modeCounter = 0;
        Engine.Run(0.2f);
        Level.Enter(doll);
        Engine.Hold("Use", true);
        // Holding Use while the doll is unseen plays nothing and leaves the ghost's rage below
        // 550.
        Level.Seen(doll.myObject, false);
        Engine.Step(0.05f);
        Assert.False(doll.myAudio.isPlaying);
        Assert.True(ghost.rageState < 550);

        // Once the doll is seen, the same hold plays its sound, hides its renderer, sends the
        // ghost back to mode 0 and sets rage to 550.
        Level.Seen(doll.myObject);
        Engine.Step(0.05f);
        Assert.True(doll.myAudio.isPlaying);
        Assert.False(doll.myObject.GetComponent<Renderer>().enabled);
        Assert.Equal(0, ghost.mode);
        Assert.InRange(ghost.rageState, 550, 551);
        Engine.Run(1);
        // Within a second "???" is drawn while the ghost stays hidden. About 3.2 s after use the
        // ghost reappears 2 to 7 units away on x and z, and by 4.4 s the doll is destroyed.
        Assert.NotNull(Level.Drawn("???"));
        Assert.Equal(-5000, ghost.transform.position.y);
        Engine.Run(2.2f);
        AssertNear(ghost, 2, 7);
        Engine.Run(1.2f);
        Assert.True(Engine.IsDestroyed(doll));
    }
}
