/*
 * Starts the host from empty prefs and checks that the logo waits three seconds, with no load at
 * 2.9 s and the main menu at 3 s. It also checks that the logo stores the appstore name, both
 * links and the rate threshold of 15.
 */
using UnityEngine;
using Xunit;

public class LogoTests {
	[Fact]
	public void LogoStoresTheSettingsAndOpensTheMenuAfterThreeSeconds() {
		PlayerPrefs.DeleteAll();
		Host.Start();
		Assert.DoesNotContain("LoadLevel", Play.Do("wait 2.9"));
		Assert.Contains("LoadLevel acc_mainMenuScene", Play.Do("wait 0.1"));
		Assert.Equal("acc_mainMenuScene", Application.loadedLevelName);
		Assert.Equal("google", PlayerPrefs.GetString("appstore"));
		Assert.Equal("https://example.com/more-games", PlayerPrefs.GetString("moreGamesPage_googlePlay"));
		Assert.Equal("https://example.com/rate-game", PlayerPrefs.GetString("rateGameLink_googlePlay"));
		Assert.Equal(15, PlayerPrefs.GetInt("numberOfTimesNeededToPlayForRateGameToAppear"));
	}
}
