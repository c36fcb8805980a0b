/// <summary>
/// Products that can be bought; MainMenu sends Remove Ads as 0, so noAds comes first.
/// </summary>
public enum NITH_IAP_products
{
	noAds
}
