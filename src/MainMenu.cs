/*
 * Runs the main menu. Awake hides the remove-ads button after a purchase, and each click is
 * raycast through the main camera and matched by collider name to start the one- or two-player
 * scene, restore or buy purchases, or exit.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	public GameObject exitGameButton;
	public Sounds sounds;
	public GameObject restorePurchasesButton;
	public GameObject removeAdsButton;

	public void Awake() {
		if(PlayerPrefs.GetInt("playerMadeAPurchase") == 1)
			removeAdsButton.SetActive(false);

		// Normal time is needed so that the two-second Invoke in DoExitGame actually fires.
		Time.timeScale = 1;
		sounds = (Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds));
	}
	
	// Use this for initialization
	public void Start () {
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	public void Update () {

		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
			if(hit.collider != null){
				if(hit.collider.transform.name == "PlayGameButton"){
					
					sounds.PlayTouchSound();
					
					Application.LoadLevel("acc_mainGameScene");
				}else if(hit.collider.transform.name == "2PlayGameButton"){
					
					sounds.PlayTouchSound();
					
					Application.LoadLevel("acc_mainGame_2Players");
				}else if(hit.collider.transform.name == "ExitGameButton"){
					
					sounds.PlayTouchSound();
					
					DoExitGame();
				}else if(hit.collider.transform.name == "RestorePurchasesButton"){
					
					sounds.PlayTouchSound();
					
					GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToRestorePurchases");
				}else if(hit.collider.transform.name == "RemoveAdsButton"){
					
					sounds.PlayTouchSound();
					
					GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToPurchaseProduct", NITH_IAP_products.noAds);
				}//end else-if
				
			}//end if(hit.collider != null)
		}//end if(Input.GetMouseButtonDown(0)){

	}
	
	public void DoExitGame(){
		
		Debug.Log("exit game tapped");
		
		GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");
		
		// The ad message goes out first, and the quit follows two seconds later.
		Invoke("ExitGameNow", 2.0f);
	}//end DoExitGame()
	
	public void ExitGameNow(){
		Application.Quit();
	}
}
