/*
 * Exercises the one-player round scene through Play's command strings: taps, waits, hits, sent
 * messages and key presses. Each test then checks objects found by name, component values, label
 * texts, saved prefs and the text the game printed. Every test begins with Play.Reset or Round, so
 * each one starts from freshly stored logo settings and random seed 7. Round and Over are the
 * shared helpers: Round starts a round past its first tap with a chosen play count, and Over ends
 * it by dropping a stone into the water.
 */
using UnityEngine;
using Xunit;

public class GameTests {
	// A one-player round, started by the first tap, with the first lane open.
	static MainGame Round(int timesPlayedBefore = 0) {
		Play.Reset();
		// The play count is set after Reset clears all prefs and before the scene loads. Tests
		// that pass 14 expect the rate button after the round, and those that pass 0 expect it
		// hidden; the logo stores the threshold as 15.
		PlayerPrefs.SetInt("numberOfTimesPlayed", timesPlayedBefore);
		// The first lane's tap box appears between 0.25 and 0.3 s after the tap, so the 0.3 s wait
		// leaves it open when Round returns.
		Play.Load("acc_mainGameScene", "tap ReadyPopup", "wait 0.3");
		return Play.Get<MainGame>("MainGame");
	}

	static string Over() {
		// The post-game popup appears 2.5 s after the stone hits the water (see StoneInTheWater),
		// so it is up when this returns the printed output.
		return Play.Do("send Hand InstantiateStone", "hit Water Stone(Clone)", "wait 2.5");
	}

	[Fact]
	public void FirstTapStartsTheRoundAndOpensTheLanesInStages() {
		Play.Reset();
		Play.Load("acc_mainGameScene", "tap ReadyPopup");
		// The ready popup stays in the scene with its renderer and collider turned off, so Find
		// still returns it.
		GameObject ready = Play.Find("ReadyPopup");
		Assert.False(ready.renderer.enabled);
		Assert.False(ready.collider2D.enabled);
		Assert.True(Play.Get<MainGame>("MainGame").gameStarted);
		// The lanes open in stages: lane 1's tap box and spawner appear at 0.3 s after the tap,
		// lane 2's by 10.3 s and lane 3's by 25.3 s. Each null check confirms the next lane is not
		// there yet.
		Play.Do("wait 0.25");
		Assert.Null(Play.Find("TapDetectionBox1"));
		Play.Do("wait 0.05");
		Assert.NotNull(Play.Find("TapDetectionBox1"));
		Assert.NotNull(Play.Find("Spanner1"));
		Assert.Null(Play.Find("Spanner2"));
		Play.Do("wait 10");
		Assert.NotNull(Play.Find("TapDetectionBox2"));
		Assert.NotNull(Play.Find("Spanner2"));
		Assert.Null(Play.Find("Spanner3"));
		Play.Do("wait 15");
		Assert.NotNull(Play.Find("TapDetectionBox3"));
		Assert.NotNull(Play.Find("Spanner3"));
	}

	[Fact]
	public void TappedLaneJumpsItsPlayerOnlyFromTheGround() {
		Round();
		// A grounded tap plays the jump sound, sets vertical velocity to 300 and sets jumped on
		// both the renderer and shadow animators; 0.75 s later both flags are cleared.
		Assert.Contains("Sound JumpSound", Play.Do("tap TapDetectionBox1"));
		Assert.Equal(300, Play.Get<Rigidbody2D>("Player1").velocity.y);
		Assert.True(Play.Get<Animator>("player1Renderer").GetBool("jumped"));
		Assert.True(Play.Get<Animator>("player1Shadow").GetBool("jumped"));
		Play.Do("wait 0.75");
		Assert.False(Play.Get<Animator>("player1Renderer").GetBool("jumped"));
		Assert.False(Play.Get<Animator>("player1Shadow").GetBool("jumped"));

		// With the ground check moved to the origin the player is expected to be ungrounded, so
		// the tap plays no sound and the velocity is asserted still at 300.
		Play.Get<Player1Script>("Player1").groundCheck.position = new Vector3(0, 0, 0);
		Assert.DoesNotContain("JumpSound", Play.Do("wait 0.1", "tap TapDetectionBox1"));
		Assert.Equal(300, Play.Get<Rigidbody2D>("Player1").velocity.y);
	}

	[Fact]
	public void SpawnersSpawnByTheirRollSpeedUpAndDrift() {
		Round();
		SpannerScript spanner = Play.Get<SpannerScript>("Spanner1");
		// Each spawn comes after the random gap that the one before it chose.
		for (int i = 0; i < 3; i++) {
			// -1 works as a marker: the spawner overwrites spawnGap with its next random gap when
			// it spawns, so the frame loop stops right after a spawn.
			spanner.spawnGap = -1;
			while (spanner.spawnGap < 0)
				Engine.Frame();
			float gap = spanner.spawnGap;
			spanner.spawnGap = -1;
			// At 0.05 s before the chosen gap the marker must still be there, and 0.1 s later a
			// new spawn must have stored a gap between 1.5 and 3 s.
			Engine.Run(gap - 0.05f);
			Assert.Equal(-1, spanner.spawnGap);
			Engine.Run(0.1f);
			Assert.InRange(spanner.spawnGap, 1.5f, 3);
		}
		System.Collections.Generic.HashSet<string> seen = new System.Collections.Generic.HashSet<string>();
		for (int i = 0; i < 200; i++) {
			int before = Engine.Objects.Count;
			// Each direct spawn stores its roll in randomNo and adds at most one object at the end
			// of Engine.Objects. Below 4 adds nothing, 4-7 a Coin, 8-16 EnemySmall, 17-19
			// EnemyBig, 20-22 FlyingEnemySmall and 23 up FlyingEnemyBig; a roll of 18, for
			// example, must add one EnemyBig(Clone).
			spanner.SpawnEnemy();
			int roll = spanner.randomNo;
			string expected = roll < 4 ? "" : roll < 8 ? "Coin" : roll < 17 ? "EnemySmall" : roll < 20 ? "EnemyBig" : roll < 23 ? "FlyingEnemySmall" : "FlyingEnemyBig";
			Assert.Equal(expected == "" ? before : before + 1, Engine.Objects.Count);
			if (expected != "")
				Assert.Equal(expected + "(Clone)", Engine.Objects[before].name);
			seen.Add(expected);
		}
		// With seed 7, all six bands, the empty one included, must come up in the 200 rolls.
		Assert.Equal(6, seen.Count);

		float speed = spanner.moveSpeed, x = spanner.transform.position.x;
		// Over 2 s the speed rises by 0.1, and the spawner moves by a whole number of units, at
		// most one either way.
		Play.Do("wait 2");
		Assert.Equal(speed + 0.1f, spanner.moveSpeed, 3);
		Assert.InRange(spanner.transform.position.x - x, -1, 1);
		Assert.Equal(0, (spanner.transform.position.x - x) % 1);
		// From 19.95, one 0.1 step reaches 20.05 and the speed is still 20.05 after 4 s, so it
		// stops rising once it is past 20.
		spanner.moveSpeed = 19.95f;
		Play.Do("wait 4");
		Assert.Equal(20.05f, spanner.moveSpeed, 3);

		Play.Do("send Hand ActivateSpanners");
		GrassSpannerScript grass = Play.Get<GrassSpannerScript>("GrassSpanner");
		Assert.NotNull(Play.Find("Grass(Clone)"));
		grass.moveSpeed = 0.125f;
		// After 5 s the grass speed has fallen from 0.125 to 0.095 and the spawn range reads 1.25
		// to 2.275. By 20 s spawnMin is at least 1.5, and it no longer changes by 25 s.
		Play.Do("wait 5");
		Assert.Equal(0.095f, grass.moveSpeed, 3);
		Assert.Equal(1.25f, grass.spawnMin, 3);
		Assert.Equal(2.275f, grass.spawnMax, 3);
		Play.Do("wait 10");
		float widest = grass.spawnMin;
		Play.Do("wait 5");
		Assert.True(widest >= 1.5f);
		Assert.Equal(widest, grass.spawnMin);
	}

	[Fact]
	public void ScoringAddsTheGradePlusOneAndCoinsAddOne() {
		Play.Reset();
		// At grade 2 each score trigger is worth 3, the grade plus one. The label and a +3 popup
		// show it, the trigger is removed, and the popup is gone by 0.6 s.
		PlayerPrefs.SetInt("scoreMultiplierGrade", 2);
		Play.Load("acc_mainGameScene", "tap ReadyPopup", "hit ScoreTrigger Player1");
		Assert.Equal("Score\n3", Play.Text("scoreInGame3DText"));
		Assert.Equal("+3", Play.Text("MultipliedScore_TextMesh(Clone)"));
		Assert.Null(Play.Find("ScoreTrigger"));
		Play.Do("wait 0.6");
		Assert.Null(Play.Find("MultipliedScore_TextMesh(Clone)"));

		// A coin adds exactly one whatever the grade, both to the saved goldCoins and to the
		// label.
		Play.Do("send MainGame UpdateCoinsInGame");
		Assert.Equal(1, PlayerPrefs.GetInt("goldCoins"));
		Assert.Equal("Coins\n1", Play.Text("coinsInGame3DText"));

		Transform pickup = Play.Find("Pickup").transform;
		Vector3 before = pickup.position;
		// The pickup moves only when a player hits it: touching water leaves it in place, while
		// touching Player2 moves it.
		Play.Do("hit Pickup Water");
		Assert.Equal(before, pickup.position);
		Play.Do("hit Pickup Player2");
		Assert.NotEqual(before, pickup.position);
	}

	[Fact]
	public void PauseAndResumeByButtonOrEscape() {
		Play.Reset();
		// Escape before the first tap does not pause.
		Play.Load("acc_mainGameScene", "key escape");
		Assert.Equal(1, Time.timeScale);
		// Pausing sets timeScale to 0, shows the popup and removes the tap boxes. After resume the
		// boxes return only after 0.2 s.
		Play.Do("tap ReadyPopup", "wait 0.3", "tap PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.Null(Play.Find("TapDetectionBox1"));
		Assert.NotNull(Play.Find("PausePopUp"));
		Play.Do("tap ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Find("PausePopUp"));
		Assert.Null(Play.Find("TapDetectionBox1"));
		Play.Do("wait 0.2");
		Assert.NotNull(Play.Find("TapDetectionBox1"));

		Play.Do("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("PausePopUp"));
		Play.Do("key escape");
		Assert.Equal(1, Time.timeScale);

		// Once the round has ended, escape neither pauses nor shows the pause popup.
		Over();
		Play.Do("key escape");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Play.Find("PausePopUp"));
	}

	[Fact]
	public void StoneInTheWaterEndsTheRound() {
		MainGame game = Round();
		// One scoring hit before the stone makes both the score and the best score 1, since Reset
		// leaves no saved best.
		Play.Do("hit ScoreTrigger Player1", "send Hand InstantiateStone");
		Assert.Contains("Sound DeadSound", Play.Do("hit Water Stone(Clone)"));
		Assert.NotNull(Play.Find("Bubbles(Clone)"));
		// By 0.5 s the players are hidden, the best is saved and the pause button is gone. At 1 s
		// the ad and score labels show, with the rate button inactive at 0 plays. The popup
		// appears between 2.4 and 2.5 s, with the score popup gone.
		Play.Do("wait 0.5");
		Assert.False(Play.Find("player1Renderer").renderer.enabled);
		Assert.False(Play.Find("player3Renderer").collider2D.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("bestScore"));
		Assert.Null(Play.Find("PauseButton"));
		Assert.Contains("Ad shown", Play.Do("wait 0.5"));
		Assert.Equal("Score \n1", Play.Text("yourScoreText"));
		Assert.Equal("Best Score \n1", Play.Text("bestScoreText"));
		Assert.False(game.rateGameButton.activeSelf);
		Play.Do("wait 1.4");
		Assert.Null(Play.Find("PostGamePopUp"));
		Play.Do("wait 0.1");
		Assert.NotNull(Play.Find("PostGamePopUp"));
		Assert.Null(Play.Find("YourScorePopUp"));
	}

	[Fact]
	public void BestScoreIsKeptUnlessBeatenAndRateShowsFromTheThreshold() {
		Play.Reset();
		// A saved best of 5 beats this round's score of 1, so it stays 5. With 14 earlier plays
		// the rate button is found after the round.
		PlayerPrefs.SetInt("bestScore", 5);
		PlayerPrefs.SetInt("numberOfTimesPlayed", 14);
		Play.Load("acc_mainGameScene", "tap ReadyPopup", "hit ScoreTrigger Player1");
		Over();
		Assert.Equal(5, PlayerPrefs.GetInt("bestScore"));
		Assert.Equal("Best\n5", Play.Text("bestScoreGUI3DText"));
		Assert.NotNull(Play.Find("RateGameButton"));
	}

	[Fact]
	public void PostGameButtonsOpenTheStoreLinksAndScenes() {
		Round(14);
		Over();
		// Both links come from the prefs the logo stored. With appstore set to an unknown value,
		// none of the three link buttons opens anything.
		Assert.Contains("OpenURL https://example.com/more-games", Play.Do("tap MoreGamesButton"));
		Assert.Contains("OpenURL https://example.com/rate-game", Play.Do("tap RateGameButton"));
		// The billing stub answers unpaid after Reset, so remove-ads only prints the noAds
		// request.
		Assert.Contains("Store: noAds not paid", Play.Do("tap RemoveAdsButton"));
		Assert.Contains("OpenURL market://details?id=google.telronia.com.game.plane.client", Play.Do("tap galaxyClash2Promo"));
		PlayerPrefs.SetString("appstore", "unknown");
		Assert.DoesNotContain("OpenURL", Play.Do("tap MoreGamesButton", "tap RateGameButton", "tap galaxyClash2Promo"));
		// Play again from the one-player end loads the store scene, not the round, so a second
		// round is needed to test the main menu button.
		Assert.Contains("LoadLevel acc_StoreScene", Play.Do("tap PlayAgainButton"));
		Round();
		Over();
		Assert.Contains("LoadLevel acc_mainMenuScene", Play.Do("tap MainMenuButton"));
	}

	[Fact]
	public void HandThrowsMovesTheBodyDropsStonesAndStartsTheGrass() {
		Round();
		Play.Do("tap TapDetectionBox");
		Assert.True(Play.Get<Animator>("Hand").GetBool("thrown"));
		Transform body = Play.Find("Body").transform;
		Vector3[] curve = Play.Get<BodyScript>("Body").curvePoints;
		// Each Move puts the body on the next curve point and holds at the last one, so the fourth
		// call lands on point 2 again.
		foreach (int point in new[] { 0, 1, 2, 2 }) {
			Play.Do("send Hand Move");
			Assert.Equal(curve[point], body.position);
		}
		// Gravity is -9 before the stone drops, then lies between -25 and -10 at each of the next
		// three seconds.
		Assert.Equal(-9, Physics2D.gravity.y);
		Play.Do("send Hand InstantiateStone");
		Assert.Equal("Rock", Play.Find("Stone(Clone)").tag);
		for (int i = 0; i < 3; i++) {
			Play.Do("wait 1");
			Assert.InRange(Physics2D.gravity.y, -25, -10);
		}
		// The grass spawner only exists after ActivateSpanners is sent.
		Assert.Null(Play.Find("GrassSpanner"));
		Play.Do("send Hand ActivateSpanners");
		Assert.NotNull(Play.Find("GrassSpanner"));
	}

	[Fact]
	public void LabelsReadTheirTextsAndShortLivedObjectsGo() {
		Play.Reset();
		Play.Load("acc_mainGameScene");
		Assert.Equal("tap on Screen to jump", Play.Text("PreGamePopUpText"));
		// TapNow is still there 1.9 s after the load and gone by 2 s. Bubbles last between 0.95
		// and 1 s after the stone hits the water.
		Play.Do("wait 1.9");
		Assert.NotNull(Play.Find("TapNow"));
		Play.Do("wait 0.1");
		Assert.Null(Play.Find("TapNow"));
		Play.Do("send Hand InstantiateStone", "hit Water Stone(Clone)", "wait 0.95");
		Assert.NotNull(Play.Find("Bubbles(Clone)"));
		Play.Do("wait 0.05");
		Assert.Null(Play.Find("Bubbles(Clone)"));

		// Loading the two-player and store scenes directly checks their own label texts.
		Play.Load("acc_mainGame_2Players");
		Assert.Equal("Player 1 \n Tap Here", Play.Text("PreGamePopUpText_Player1"));
		Assert.Equal("Player 2 \n Tap here ", Play.Text("PreGamePopUpText_Player2"));
		Play.Load("acc_StoreScene");
		Assert.Equal("Get a higher score by increasing\nyour score multiplier grade", Play.Text("Tip"));
	}
}
