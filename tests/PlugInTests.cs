using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using Xunit;

public class PlugInTests
{
	static GoogleAddsScript Ads { get { return Host.Find("ads").GetComponent<GoogleAddsScript>(); } }

	[Fact]
	public void InterstitialLoadsShowsClosesOrFails()
	{
		Play.Start("Ads");
		Assert.Equal("", Play.Do("call ads StartLoading"));
		Assert.True(Ads.addLoaded);
		Assert.Equal("ad shown", Play.Do("enable ads").Trim());
		// MainMenu loads only one 0.02 s step after the ad is shown.
		Assert.Equal("load MainMenu", Play.Do("wait 0.02").Trim());

		Play.Start("Ads");
		Assert.Equal("load MainMenu", Play.Do("enable ads").Trim());
		Play.Start("Ads");
		Host.Find("ads").SetActive(true);
		Assert.Equal("load MainMenu", Play.Do("key escape").Trim());
		Play.Start("Ads");
		// Showing before anything has loaded prints nothing.
		Assert.Equal("", Play.Do("call ads ShowInterstitial"));
		Play.Do("call ads StartLoading");
		Assert.Equal("ad shown\nload MainMenu", Play.Do("call ads ShowInterstitial").Trim());

		// FailLoads is static, so the finally block restores it even when the assert fails and
		// later tests still load.
		InterstitialAd.FailLoads = true;
		try
		{
			Play.Start("Ads");
			Assert.Equal("load MainMenu", Play.Do("call ads StartLoading").Trim());
		}
		finally
		{
			InterstitialAd.FailLoads = false;
		}
	}

	[Fact]
	public void LeaderboardSignsInReportsAndShows()
	{
		typeof(PlayGamesPlatform).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Play.Start("MainMenu");
		Play.Do("pref saved_highScore2 42", "level MainMenu");
		string first = Play.Do("click Leaderboard");
		Assert.Contains("sound ufo", first);
		Assert.Contains("ReportScore 42 YOUR_LEADERBOARD_ID", first);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID best 42", first);
		string again = Play.Do("click Leaderboard");
		Assert.DoesNotContain("ReportScore", again);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID best 42", again);

		typeof(PlayGamesPlatform).GetField("sInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Play.Start("MainMenu");
		// In editor mode the click only authenticates, with no score report and no board shown.
		string editor = Play.Do("editor on", "pref saved_highScore2 42", "level MainMenu", "click Leaderboard");
		Assert.Contains("Authenticate", editor);
		Assert.DoesNotContain("ReportScore", editor);
		Assert.DoesNotContain("leaderboard ", editor);
	}
}
