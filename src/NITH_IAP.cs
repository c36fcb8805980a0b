using UnityEngine;

/// <summary>
/// Purchase receiver on IAPPersistentObject: it hands each purchase, consume and restore to the
/// app store's billing and applies only what the store answers as paid.
/// </summary>
public class NITH_IAP : MonoBehaviour {
	
	public void TryToPurchaseProduct(NITH_IAP_products product)
	{
		if(AppStoreBilling.Request(product.ToString()) && product == NITH_IAP_products.noAds)
		{
			PlayerPrefs.SetInt("playerMadeAPurchase", 1);
		}
	}
	
	//a coin pack's id starts with the number of coins it adds: "500coins3jump" adds 500
	public void TryToConsumeProduct(string productId)
	{
		if(AppStoreBilling.Request(productId))
		{
			int coins = 0;
			for(int i = 0; i < productId.Length && char.IsDigit(productId[i]); i++)
			{
				coins = coins * 10 + (productId[i] - '0');
			}
			PlayerPrefs.SetInt("goldCoins", PlayerPrefs.GetInt("goldCoins") + coins);
		}
	}
	
	//only noAds can be owned, so a restore asks the store for it
	public void TryToRestorePurchases()
	{
		TryToPurchaseProduct(NITH_IAP_products.noAds);
	}
}
