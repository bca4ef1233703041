/*
 * Tests the main menu scene. The facts cover first-start defaults, the shown bests and money,
 * sound and controls toggles that carry over into flight, the paint shop, level choice, the menu
 * camera and how the side panels are placed for each aspect ratio. Reloading "mainmenu" through
 * the Menu action makes the menu read back any values a test has just written to PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
    [Fact]
    public void OpeningShowsBestsMoneyAndSavedSettings()
    {
        // The first start, with PlayerPrefs cleared, saves sound on as 1 and sensitivity as 5.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal(5f, PlayerPrefs.GetFloat("AccelerationSensitivity"));
        Assert.Contains("Analytics: screen Main menu", Output);
        Assert.Contains("Ads: main banners reset", Output);
        Assert.Contains("Ads: backscreen banners reset", Output);

        PlayerPrefs.SetInt("gamekilled", 7);
        PlayerPrefs.SetInt("gamescore", 420);
        PlayerPrefs.SetInt("money", 90);
        PlayerPrefs.SetInt("acceleration", 1);
        // Reloads the menu so it shows the bests, money and controls choice that were saved just
        // above.
        Do("press Menu loadLevel mainmenu");

        Assert.Equal("Destroyed: 7", Text("destroyed"));
        Assert.Equal("Score: 420", Text("score"));
        Assert.Equal("90", Text("textMoney"));
        Assert.Equal("soundOn", Sprite("sound"));
        // A volume of 0 means the sound is playing, matching the saved value of 1.
        Assert.Equal(0f, Volume());
        Assert.Equal("accelOn", Sprite("controls"));
    }

    [Fact]
    public void SoundToggleInMenuAndInFlight()
    {
        // The first start shows and plays the sound on that it saves.
        Assert.Equal(("soundOn", 1, 0f), (Sprite("sound"), PlayerPrefs.GetInt("sound"), Volume()));
        // Turning sound off saves 0 and lowers the mixer to -79.
        Do("press Menu SoundToggle");
        Assert.Equal(("soundOff", 0, -79f), (Sprite("sound"), PlayerPrefs.GetInt("sound"), Volume()));

        Fly();
        // The off state saved in the menu is already shown on the flight HUD.
        Assert.Equal("soundOff", Sprite("sound"));
        Do("press HUD SoundToggle");
        Assert.Equal(("soundOn", 1, 0f), (Sprite("sound"), PlayerPrefs.GetInt("sound"), Volume()));
    }

    [Fact]
    public void ControlsToggleInMenuAndInFlight()
    {
        // From the first-start value of 0, the first toggle turns the accelerometer on.
        Do("press Menu ControlsToggle");
        Assert.Equal(("accelOn", 1), (Sprite("controls"), PlayerPrefs.GetInt("acceleration")));

        Fly();
        // With the accelerometer on, the on-screen stick "scroll" is hidden and "calibrate" is
        // shown. Toggling in flight swaps the two and turns off the controller's acceleration.
        Assert.Null(GameObject.Find("scroll"));
        Assert.NotNull(GameObject.Find("calibrate"));
        Do("press HUD ControlsToggle");
        Assert.Equal(("accelOff", 0), (Sprite("controls"), PlayerPrefs.GetInt("acceleration")));
        Assert.False(Get<PlayerController>("Fighter_v2").Acceleration);
        Assert.NotNull(GameObject.Find("scroll"));
        Assert.Null(GameObject.Find("calibrate"));
    }

    [Fact]
    public void PaintShopBuysSelectsAndWarns()
    {
        Transform stand = GameObject.Find("stand").transform;
        // Ten frames turn the stand away from 0 degrees of yaw.
        Do("frames 10");
        Assert.NotEqual(0f, stand.eulerAngles.y);

        // Paint 1 costs 200, so 450 gold leaves 250. Buying it also selects it, saves it and puts
        // it on the body and wings, and the wings use their own "_060" texture.
        PlayerPrefs.SetInt("money", 450);
        Do("press Menu selectTexture 1");
        Assert.Equal(250, PlayerPrefs.GetInt("money"));
        Assert.Equal("Jet paint bought!", Text("tip"));
        Assert.Equal("Money : 250", Text("textMoney"));
        Assert.Equal("paint2", Sprite("setTexture2"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedtexture"));
        Assert.Equal("paint2", Get<Renderer>("body").material.mainTexture.name);
        Assert.Equal("paint2_060", Get<Renderer>("wings").material.mainTexture.name);

        // Paint 2 needs 400 gold and only 250 is left, so the warning shows and the paint stays
        // locked at 0.
        Do("press Menu BuyTexture 2");
        Assert.Equal("Not enough funds!    400 gold needed!", Text("Text"));
        Assert.Equal(0, PlayerPrefs.GetInt("opentexture2"));
        Do("press Menu closeWarning");
        Assert.Null(GameObject.Find("warningPanel"));

        // After selecting paint 0 and reloading, the body shows paint1 again. Paint 2 keeps its
        // bought icon, and paint 3 still shows as locked.
        Do("press Menu selectTexture 0", "press Menu loadLevel mainmenu");
        Assert.Equal("paint1", Get<Renderer>("body").material.mainTexture.name);
        Assert.Equal("paint2", Sprite("setTexture2"));
        Assert.Equal("paint3Locked", Sprite("setTexture3"));
    }

    [Fact]
    public void LevelChoiceSavesTheLevelAndOpensScenes()
    {
        Do("press Menu selectLevel WorldWar");
        // WorldWar saves the level name and goes through loading2.
        Assert.Equal(("WorldWar", "loading2"), (PlayerPrefs.GetString("level"), Application.loadedLevelName));
        Program.Start();
        Do("press Menu loadLevel loading3");
        Assert.Equal("loading3", Application.loadedLevelName);
    }

    [Fact]
    public void MenuCameraFollowsTheAIPlaneWithDamping()
    {
        Transform camera = GameObject.Find("Main Camera").transform;
        // The AI plane is moved far away. After one frame the camera has only covered part of the
        // gap, which shows the damping.
        GameObject.Find("WW2AI(Clone)").transform.position = new Vector3(500, 80, 0);
        Do("frames 1");
        Assert.InRange(camera.position.y, 1f, 80f);
        Do("frames 600");
        // After 600 frames the camera has settled 5 above and 10 behind the AI plane's position.
        Assert.InRange(Vector3.Distance(new Vector3(500, 85, -10), camera.position), 0, 0.01f);
    }

    [Fact]
    public void SidePanelsFitTheAspectRatio()
    {
        // At 1024x768 the side panels sit at 140 and -150. At 1280x768 the left panel moves in to
        // 85.
        Do("screen 1024 768", "press Menu loadLevel mainmenu");
        Assert.Equal(new Vector3(140, 0, 0), GameObject.Find("leftPanel").transform.localPosition);
        Assert.Equal(new Vector3(-150, 0, 0), GameObject.Find("rightPanel").transform.localPosition);

        Do("screen 1280 768", "press Menu loadLevel mainmenu");
        Assert.Equal(new Vector3(85, 0, 0), GameObject.Find("leftPanel").transform.localPosition);

        Fly();
        // In flight the same left panel sits at 97, and the stick is at 515,-315.
        Assert.Equal(new Vector3(97, 0, 0), GameObject.Find("leftPanel").transform.localPosition);
        Assert.Equal(new Vector3(515, -315, 0), GameObject.Find("scroll").transform.localPosition);
    }
}
