/*
 * Checks the main menu's scene loads, its exit sequence, and the menu runner's jump when an enemy
 * hits it.
 */
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void MenuButtonsOpenTheRoundsAndExitAfterAnAd() {
		Play.Reset();
		// Reset leaves the menu loaded. The play button's output before the marker must be exactly
		// the touch sound followed by the load.
		Assert.Equal("Sound TouchSound\nLoadLevel acc_mainGameScene\n", Play.Do("tap PlayGameButton").Split("############")[0]);
		Play.Load("acc_mainMenuScene", "tap 2PlayGameButton");
		Assert.Equal("acc_mainGame_2Players", Application.loadedLevelName);
		Play.Load("acc_mainMenuScene");
		// Exit shows an ad first and quits only at 2 s, printing nothing else at that point.
		string exit = Play.Do("tap ExitGameButton", "wait 1.9");
		Assert.Contains("Ad shown", exit);
		Assert.DoesNotContain("Quit", exit);
		Assert.Equal("Quit\n", Play.Do("wait 0.1"));
	}

	[Fact]
	public void MenuRunnerJumpsFromTheGroundWhenAnEnemyTouchesIt() {
		Play.Reset();
		Rigidbody2D body = Play.Get<Rigidbody2D>("MenuPlayer");
		Animator animator = Play.Get<Animator>("player1Renderer");
		Play.Do("wait 0.1", "hit MenuPlayer Enemy");
		Assert.Equal(300, body.velocity.y);
		Assert.True(animator.GetBool("jumped"));
		Play.Do("wait 0.75");
		Assert.False(animator.GetBool("jumped"));

		// With the ground check moved off the ground, a hit leaves velocity at 300 but jumped
		// stays false, so no new jump starts.
		Play.Get<PlayerScript_MainMenu>("MenuPlayer").groundCheck.position = new Vector3(0, 0, 0);
		Play.Do("wait 0.1", "hit MenuPlayer Enemy");
		Assert.Equal(300, body.velocity.y);
		Assert.False(animator.GetBool("jumped"));
	}
}
