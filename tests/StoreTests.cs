/*
 * Checks the store's score multiplier upgrade. Store resets, sets the coin count and loads the
 * scene; the tests then read its labels, confirm or cancel the upgrade, and check the saved grade
 * and coins.
 */
using UnityEngine;
using Xunit;

public class StoreTests {
	static void Store(int coins) {
		Play.Reset();
		PlayerPrefs.SetInt("goldCoins", coins);
		Play.Load("acc_StoreScene");
	}

	[Fact]
	public void UpgradeWithEnoughCoinsRaisesTheGradeAndTheNextCost() {
		// Grade 0 costs 30 coins and grade 1 costs 35, so 40 coins buys one grade and leaves 10.
		Store(40);
		Assert.Equal("Coins\n40", Play.Text("coinsInGame3DText"));
		Assert.Equal("Your\nScore Multiplier\n0", Play.Text("yourMultiplier3DText"));
		Assert.Equal("Next Upgrade For\n30 Coins", Play.Text("coinsRequiredForNextUpgrade"));
		Play.Do("tap UpgradeScoreMultiplierButton");
		Assert.NotNull(Play.Find("upgradeConfirmation"));
		Play.Do("tap yes", "wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("scoreMultiplierGrade"));
		Assert.Equal("Coins\n10", Play.Text("coinsInGame3DText"));
		Assert.Equal("Your\nScore Multiplier\n1", Play.Text("yourMultiplier3DText"));
		Assert.Equal("Next Upgrade For \n35 Coins", Play.Text("coinsRequiredForNextUpgrade"));
		Assert.Null(Play.Find("upgradeConfirmation"));
		Assert.Contains("LoadLevel acc_mainGameScene", Play.Do("tap PlayAgainButton"));
		Play.Load("acc_StoreScene");
		Assert.Contains("LoadLevel acc_mainMenuScene", Play.Do("tap MainMenuButton"));
	}

	[Fact]
	public void StoreRulesCostWarningAndCancel() {
		Store(34);
		// The grade is set after the first load and the scene is reloaded so that its labels read
		// grade 1.
		PlayerPrefs.SetInt("scoreMultiplierGrade", 1);
		Play.Load("acc_StoreScene");
		Assert.Equal("Next Upgrade For\n35 Coins", Play.Text("coinsRequiredForNextUpgrade"));
		// 34 coins is one short of 35, so yes shows notEnoughCoins for 1.5 s (still there at 1.4,
		// gone at 1.5) and leaves the grade and coins unchanged.
		Play.Do("tap UpgradeScoreMultiplierButton", "tap yes");
		Assert.NotNull(Play.Find("notEnoughCoins"));
		Play.Do("wait 1.4");
		Assert.NotNull(Play.Find("notEnoughCoins"));
		Play.Do("wait 0.1");
		Assert.Null(Play.Find("notEnoughCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("scoreMultiplierGrade"));
		Assert.Equal(34, PlayerPrefs.GetInt("goldCoins"));

		Play.Do("tap UpgradeScoreMultiplierButton", "tap no");
		Assert.Null(Play.Find("upgradeConfirmation"));
		Assert.Equal(1, PlayerPrefs.GetInt("scoreMultiplierGrade"));
	}
}
