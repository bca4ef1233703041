/*
 * Tests the scenes that lie between the menu and the flight. The facts cover the controls choice
 * saved under "acceleration", the loader's interstitial timing and the switch to the game scene,
 * and the log entry for audio sources that have no mixer group. Program.Start partway through a
 * fact goes back to the opening scene so a second path can be tried.
 */
using UnityEngine;
using Xunit;

public class LoadingTests : Play
{
    [Fact]
    public void ControlsChoiceSavesItOpensLoading3AndLogsTheLevel()
    {
        Do("press Menu selectLevel ModernWar", "press Controls selectAccelerometer");
        // Choosing the accelerometer saves 1, and choosing buttons saves 0. Both choices then open
        // loading3.
        Assert.Equal((1, "loading3"), (PlayerPrefs.GetInt("acceleration"), Application.loadedLevelName));
        Assert.Contains("Analytics: screen ModernWar", Output);

        Program.Start();
        Do("press Menu selectLevel game", "press Controls selectButtons");
        Assert.Equal((0, "loading3"), (PlayerPrefs.GetInt("acceleration"), Application.loadedLevelName));
    }

    [Fact]
    public void LoadingScenesShowTheInterstitialAndOpenTheGame()
    {
        // Loading loading3 resets this counter of 5 back to 0.
        PlayerPrefs.SetInt("ads5", 5);
        Do("press Loader MoreGames");
        Assert.Contains("Opens https://play.google.com/store/apps/developer?id=veldevan+Games", Output);
        Do("press Loader loadLevel loading3");
        Assert.Equal(0, PlayerPrefs.GetInt("ads5"));

        // Steps one frame at a time, up to 100, until the scene leaves loading3. It records the
        // first frame on which the interstitial log entry appears.
        int frames = 0, shownAt = 0;
        while (Application.loadedLevelName == "loading3" && frames++ < 100)
        {
            Do("frames 1");
            if (shownAt == 0 && Output.Contains("Ads: interstitial shown"))
                shownAt = frames;
        }
        // Frames of 1/60 s: the interstitial near half a second, then the game 0.2 s later.
        Assert.Equal("game", Application.loadedLevelName);
        Assert.InRange(shownAt, 24, 30);
        Assert.InRange(frames - shownAt, 11, 13);
        // Exactly one match means the interstitial was shown once across all of those frames.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output, "interstitial"));

        Program.Start();
        // The "loading" scene moves on to "play" after a single frame.
        Do("press Loader loadLevel loading", "frames 1");
        Assert.Equal("play", Application.loadedLevelName);
    }

    [Fact]
    public void AudioSourcesWithoutAMixerGroupAreLogged()
    {
        // Entering the game logs the "click" source as missing a mixer group, and does not log
        // "music".
        Do("press Menu selectLevel game", "frames 1");
        Assert.Contains("Found bug in click", Output);
        Assert.DoesNotContain("Found bug in music", Output);
    }
}
