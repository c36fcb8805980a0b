/*
 * Checks the purchase buttons against the billing stub. While it answers unpaid, remove-ads and
 * restore only print their noAds requests, and coins and the purchase flag stay 0. Once a test
 * sets it paid, 500 coins are added and restore sets the purchase flag.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests {
	[Fact]
	public void OnlyAPaidAnswerRemovesAdsOrAddsCoins() {
		Play.Reset();
		string said = Play.Do("tap RemoveAdsButton", "tap RestorePurchasesButton");
		Assert.Equal(2, said.Split("Store: noAds not paid").Length - 1);
		Play.Load("acc_StoreScene", "tap 500Coins");
		Assert.Equal(0, PlayerPrefs.GetInt("playerMadeAPurchase"));
		Assert.Equal(0, PlayerPrefs.GetInt("goldCoins"));

		AppStoreBilling.paid = true;
		Assert.Contains("Store: 500coins3jump paid", Play.Do("tap 500Coins"));
		Assert.Equal(500, PlayerPrefs.GetInt("goldCoins"));
		Play.Load("acc_mainMenuScene", "tap RestorePurchasesButton");
		Assert.Equal(1, PlayerPrefs.GetInt("playerMadeAPurchase"));
	}

	[Fact]
	public void ThePaidRemoveAdsPurchaseHidesTheButtonsThatSellIt() {
		// A paid remove-ads purchase hides the button in the menu and on the two-player post-game
		// screen.
		Play.Reset();
		AppStoreBilling.paid = true;
		Play.Do("tap RemoveAdsButton");
		Play.Load("acc_mainMenuScene");
		Assert.Null(Play.Find("RemoveAdsButton"));
		Play.Load("acc_mainGame_2Players", "tap ReadyPopup", "wait 33");
		Assert.NotNull(Play.Find("PostGamePopUp"));
		Assert.Null(Play.Find("RemoveAdsButton"));
	}
}
