/*
 * Tests the in-flight scene. The Play base constructor resets everything as for a new player, then
 * this constructor flies into the "game" scene, so every fact starts with the plane in the air.
 * Each step is a typed action run through Do. Results are read back from named scene objects,
 * PlayerPrefs, Time.timeScale and the master mixer volume. The facts cover the HUD, pausing, death
 * and saving, restart, cameras, weapons, sensitivity, leaderboards and the play clock.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FlightTests : Play
{
    /// <summary>
    /// The base constructor has already cleared saved state by this point. Fly loads the game scene
    /// and steps one frame, so the scene's start code has run before any fact.
    /// </summary>
    public FlightTests() => Fly();

    [Fact]
    public void HudShowsScoreArmourAmmoAndTime()
    {
        // In flight the "ads" object is collapsed to zero x and y scale. Pausing restores it to
        // unit scale, as the pause test checks.
        Assert.Equal(new Vector3(0, 0, 1), GameObject.Find("ads").transform.localScale);
        // The third action damages the player with Enemy2 as owner, so 100 armour minus 37 leaves
        // 63. "frames 120" at 1/60 s is two seconds.
        Do("hit Enemy1 20", "hit Target1 20", "hit Fighter_v2 37 Enemy2", "frames 120");
        // Enemy1 is worth 150 and Target1 adds 50, giving 200, two destroyed and one target hit.
        Assert.Equal(("200", "2", "1"), (Text("score"), Text("destroyed"), Text("hits")));
        Assert.Equal("63%", Text("armour"));
        // The bar is armour divided by 100, so 63 becomes 0.63, compared to three decimals.
        Assert.Equal(0.63f, Get<Slider>("armourBar").value, 3);
        Assert.Equal("100", Text("ammo"));
        Assert.Equal("TIME: 2", Text("time"));
    }

    [Fact]
    public void PauseFreezesMutesAndDisablesThePlaneUntilResumed()
    {
        // These are the player's components that pausing must disable and resuming must enable
        // again.
        Behaviour[] parts = { Get<Indicator>("Fighter_v2"), Get<ModernIndicator>("Fighter_v2"), Get<WeaponController>("Fighter_v2"), Get<RadarSystemMy>("Fighter_v2") };
        Do("key Escape", "frames 1");
        Assert.Equal(0f, Time.timeScale);
        // -79 is the mixer volume used for muted sound; 0 is full sound.
        Assert.Equal(-79f, Volume());
        Assert.NotNull(GameObject.Find("PausePanel"));
        Assert.Equal(new Vector3(1, 1, 1), GameObject.Find("ads").transform.localScale);
        Assert.All(parts, part => Assert.False(part.enabled));
        Assert.False(Get<PlayerController>("Fighter_v2").Active);

        Do("press HUD ResumeGame");
        // Only the log written after the first resume is searched. A banner reset found there must
        // come from the second pause, not from the opening menu's log.
        int seen = Output.Length;
        Do("press HUD PauseGame");
        Assert.Contains("Ads: main banners reset", Output.Substring(seen));
        Do("press HUD ResumeGame");
        Assert.Equal((1f, 0f), (Time.timeScale, Volume()));
        Assert.Null(GameObject.Find("PausePanel"));
        Assert.All(parts, part => Assert.True(part.enabled));
    }

    [Fact]
    public void DeathShowsTheGameOverPanelAndSavesOnce()
    {
        // A saved best of 5 kills beats this run's single kill, so gamekilled must stay 5.
        // gamescore starts unset and is replaced by 150.
        PlayerPrefs.SetInt("gamekilled", 5);
        Do("hit Enemy1 20", "hit Fighter_v2 100 Enemy2", "frames 5");
        Assert.Equal("Score: 150", Text("textScore"));
        Assert.Equal("Airplanes (10) - 10", Text("textScoreAirplanes"));
        Assert.Equal("Target Hits (1) - 0", Text("textScoreTargetHits"));
        Assert.Equal("X 150", Text("textMoney"));
        // After five frames the money is still 150, not a multiple of it, so the score was added
        // only once and not on every frame after death.
        Assert.Equal((150, 5, 150), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("gamekilled"), PlayerPrefs.GetInt("gamescore")));
        // Only the score beat its saved best, so only the score's "new result" marker is shown.
        Assert.Null(GameObject.Find("destNewResult"));
        Assert.NotNull(GameObject.Find("scoreNewResult"));
        Assert.Null(GameObject.Find("Fighter_v2"));
    }

    [Fact]
    public void RestartAndMainMenuSetTimeBack()
    {
        // Pausing sets timeScale to 0. Restart must set it back to 1, or the reloaded scene would
        // stay frozen.
        Do("press HUD PauseGame", "press HUD RestartGame");
        Assert.Equal((1f, "loading3"), (Time.timeScale, Application.loadedLevelName));
        Fly();
        // The player is killed by Enemy1, so this checks that the main menu button resets time
        // from the game over state.
        Do("hit Fighter_v2 100 Enemy1", "press HUD gotoMainManu");
        Assert.Equal((1f, "mainmenu"), (Time.timeScale, Application.loadedLevelName));
    }

    [Fact]
    public void CamerasAreShownOneAtATimeInTurn()
    {
        Camera own = Get<Camera>("FlightCamera");
        // The views cycle in a fixed order: the own camera, then the cockpit, then the rear view,
        // then back to the own camera.
        GameObject cockpit = Player.Find("Cockpit").gameObject, rear = Player.Find("RearView").gameObject;
        Assert.Equal((true, false, false), (own.enabled, cockpit.activeSelf, rear.activeSelf));
        Do("press HUD ChangeCamera");
        Assert.Equal((false, true, false), (own.enabled, cockpit.activeSelf, rear.activeSelf));
        Do("press HUD ChangeCamera");
        Assert.Equal((false, false, true), (own.enabled, cockpit.activeSelf, rear.activeSelf));
        Do("press HUD ChangeCamera");
        Assert.Equal((true, false, false), (own.enabled, cockpit.activeSelf, rear.activeSelf));
    }

    [Fact]
    public void WeaponsSwitchFireAndReload()
    {
        // The first weapon spawns a Missile(Clone) on each launch, and the shown ammo stays at
        // 100.
        Do("press HUD LaunchWeapon", "press HUD LaunchWeapon");
        Assert.Equal("100", Text("ammo"));
        Assert.Equal(2, Missiles());

        Do("press HUD SwitchWeapon");
        Assert.Equal("RocketsIcon", Sprite("weaponIcon"));
        // The rockets hold 4. The first four presses add four missiles (2 + 4 = 6), and the fifth
        // press finds 0 ammo and fires nothing.
        for (int i = 0; i < 5; i++)
            Do("press HUD LaunchWeapon");
        Assert.Equal(6, Missiles());
        Assert.Equal("0", Text("ammo"));
        Do("frames 60");
        // Reloading takes two seconds: the fill is 0.5 after 60 frames, and the ammo is back to 4
        // after 120.
        Assert.Equal(0.5f, Get<Image>("reloading").fillAmount, 1);
        Do("frames 60");
        Assert.Equal("4", Text("ammo"));

        Do("press HUD SwitchWeapon");
        Assert.Equal("GunIcon", Sprite("weaponIcon"));
    }

    /// <summary>
    /// Counts every Transform in the scene whose object is named Missile(Clone), which is every
    /// missile spawned so far.
    /// </summary>
    static int Missiles() => System.Linq.Enumerable.Count(Object.FindObjectsOfType(typeof(Transform)), t => ((Transform)t).gameObject.name == "Missile(Clone)");

    [Fact]
    public void SensitivitySliderShowsAndSavesIt()
    {
        // Pausing opens the panel that holds the Acceleration slider.
        Do("press HUD PauseGame", "frames 1");
        // The slider runs from 0 to 1 and is scaled by 10. The saved default of 5 shows as 0.5,
        // and sliding to 0.8 saves and applies 8.
        Assert.Equal(0.5f, Get<Slider>("Acceleration").value);
        Assert.Equal("Sensitivity 5", Text("sensValue"));
        Do("slide Acceleration 0.8 HUD SetSensitivity");
        Assert.Equal(8f, PlayerPrefs.GetFloat("AccelerationSensitivity"), 3);
        Assert.Equal(8f, Get<PlayerController>("Fighter_v2").AccelerationSensitivity, 3);
        Assert.Equal("Sensitivity 8", Text("sensValue"));
    }

    [Fact]
    public void ScoreGoesToTheSceneBoardOnly()
    {
        // In the plain game scene, submitting records no score and shows no leaderboard.
        Do("hit Enemy1 20", "press HUD SubmitScore");
        Assert.Empty(Social.scores);
        Assert.DoesNotContain("Leaderboard", Output);

        Fly("WorldWar");
        Do("hit Enemy1 20", "press HUD SubmitScore");
        // In the WorldWar scene the same 150 points go to that scene's board, and the board is
        // then shown.
        Assert.Equal(150, Social.scores["LEADERBOARD_ID_WORLDWAR"]);
        Assert.Contains("Leaderboard shown: LEADERBOARD_ID_WORLDWAR", Output);
    }

    [Fact]
    public void PlayTimeStandsStillWhilePaused()
    {
        GameManager game = Get<GameManager>("GameManager");
        // The clock gains about one unit for every 60 frames.
        Do("frames 60");
        Assert.Equal(1f, game.time, 1);
        // The 60 frames after pausing, and the 60 after that, leave the clock where the pause
        // stopped it. After resuming, 60 frames add one more.
        Do("press HUD PauseGame", "frames 60");
        float paused = game.time;
        Do("frames 60");
        Assert.Equal(paused, game.time);
        Do("press HUD ResumeGame", "frames 60");
        Assert.Equal(paused + 1, game.time, 1);
    }
}
