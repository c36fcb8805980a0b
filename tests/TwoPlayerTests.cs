/*
 * Checks the two-player scene: a 30-second timer started by the first tap, score labels, the
 * round's end with its ad and post-game popup, the results with their saved win counts, and the
 * post-game buttons. Round loads the scene, sets both scores by message and waits 31 s, past the
 * timer's end, so each call gives one finished result. Round does not reset prefs, so win counts
 * add up across calls in one test.
 */
using UnityEngine;
using Xunit;

public class TwoPlayerTests {
	// A two-player round from its first tap, with the scores given, run to its result.
	static string Round(int player1, int player2, int timesPlayedBefore = 0) {
		PlayerPrefs.SetInt("numberOfTimesPlayed", timesPlayedBefore);
		return Play.Load("acc_mainGame_2Players", "tap ReadyPopup", "send MainGame_2Players UpdatePlayer1Score " + player1,
			"send MainGame_2Players UpdatePlayer2Score " + player2, "wait 31");
	}

	[Fact]
	public void TimerCountsDownAndTheRoundEndsAtZero() {
		Play.Reset();
		Play.Load("acc_mainGame_2Players");
		// Both timer labels read 30 before the tap and 29 one second after it. Here the ready
		// popup is removed, not just hidden.
		Assert.Equal("Timer\n30", Play.Text("timer13DText"));
		Play.Do("tap ReadyPopup", "wait 1");
		Assert.Null(Play.Find("ReadyPopup"));
		Assert.Equal("Timer\n29", Play.Text("timer23DText"));
		Play.Do("send MainGame_2Players UpdatePlayer1Score 2", "send MainGame_2Players UpdatePlayer2Score 2");
		Assert.Equal("Score\n2", Play.Text("player1Score3DText"));
		Assert.Equal("Score\n2", Play.Text("player2Score3DText"));
		Assert.NotNull(Play.Find("p1OneJumpButton"));
		// 29 more seconds take the timer to 0, show the ad and remove the jump buttons. The rate
		// button stays inactive at 0 plays, and the popup appears 2 s after the end.
		string end = Play.Do("wait 29");
		Assert.Equal("Timer\n0", Play.Text("timer13DText"));
		Assert.Contains("Ad shown", end);
		Assert.Null(Play.Find("p1OneJumpButton"));
		Assert.Null(Play.Find("p2TwoJumpButton"));
		Assert.False(Play.Get<MainGame_2Players>("MainGame_2Players").rateGameButton.activeSelf);
		Play.Do("wait 1.9");
		Assert.Null(Play.Find("PostGamePopUp"));
		Play.Do("wait 0.1");
		Assert.NotNull(Play.Find("PostGamePopUp"));
	}

	[Fact]
	public void ResultShowsTheWinnerOrADrawAndCountsWins() {
		Play.Reset();
		// Scores 3 to 1 make player 1 the winner and save one win; 0 to 2 then gives player 2 one
		// win while player 1's stays 1.
		Round(3, 1);
		Assert.NotNull(Play.Find("player1winPopUp"));
		Assert.NotNull(Play.Find("player2loosePopUp"));
		Assert.Null(Play.Find("player2winPopUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player1Wins"));
		Round(0, 2);
		Assert.NotNull(Play.Find("player2winPopUp"));
		Assert.NotNull(Play.Find("player1loosePopUp"));
		Assert.Null(Play.Find("player1winPopUp"));
		Assert.Equal("P1 wins\n1", Play.Text("player1Wins3DText"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player2Wins"));
		// A draw at 2 to 2 shows the draw popup and adds to neither count.
		Round(2, 2);
		Assert.NotNull(Play.Find("drawPopUp"));
		Assert.Null(Play.Find("player1winPopUp"));
		Assert.Null(Play.Find("player2winPopUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player1Wins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Player2Wins"));
	}

	[Fact]
	public void PostGameButtonsAndEscape() {
		Play.Reset();
		Round(1, 0, 14);
		// The post-game popup comes 2 s after the timer ends, so 2 s more past Round's 31 brings
		// the buttons up.
		Play.Do("wait 2");
		Assert.Contains("OpenURL https://example.com/more-games", Play.Do("tap MoreGamesButton"));
		Assert.Contains("OpenURL https://example.com/rate-game", Play.Do("tap RateGameButton"));
		Assert.Contains("Store: noAds not paid", Play.Do("tap RemoveAdsButton"));
		Assert.Contains("LoadLevel acc_mainGame_2Players", Play.Do("tap PlayAgainButton"));
		// Escape on the post-game screen loads the main menu.
		Assert.Contains("LoadLevel acc_mainMenuScene", Play.Do("key escape"));
		Round(1, 0);
		Play.Do("wait 2");
		Assert.Contains("LoadLevel acc_mainMenuScene", Play.Do("tap MainMenuButton"));
	}
}
