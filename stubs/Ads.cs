// Stand-in for the ad service, not an ad network: the component on ChartboostPersistentObject that
// receives the ad requests and only says that an ad was shown.
using UnityEngine;

public class ChartboostAds : MonoBehaviour {
	public void ShowChartboostAd_invoked() {
		Debug.Log("Ad shown");
	}
}
