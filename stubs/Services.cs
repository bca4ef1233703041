// Stand-ins for the services that can't be had here: ads (IAS_Manager, i6parser), sign-in and
// leaderboards (GooglePlayGames), analytics (GoogleAnalytics). Each only prints what it is asked.
using UnityEngine;

public class IAS_Manager
{
    public static IAS_Manager Instance = new IAS_Manager();
    public void ResetMainBanners() => Debug.Log("Ads: main banners reset");
    public void ResetBackscreenBanners() => Debug.Log("Ads: backscreen banners reset");
}

public class i6parser : MonoBehaviour
{
    public void showInterstitial() => Debug.Log("Ads: interstitial shown");
}

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics Instance => (GoogleAnalytics)FindObjectOfType(typeof(GoogleAnalytics));
    public void LogScreen(string name) => Debug.Log("Analytics: screen " + name);
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();
        public void ShowLeaderboardUI(string board) => Debug.Log("Leaderboard shown: " + board);
    }
}
