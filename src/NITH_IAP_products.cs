/// <summary>
/// Products that can be bought; Remove Ads is noAds.
/// </summary>
public enum NITH_IAP_products
{
	noAds
}
