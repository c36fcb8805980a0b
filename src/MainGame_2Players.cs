/*
 * Runs a timed two-player match on a split screen. Awake resets the pop-ups and jump buttons.
 * Start shows the starting timer, the scores and the stored win totals, and counts the play in
 * PlayerPrefs. Scores come in through UpdatePlayer1Score and UpdatePlayer2Score. Once timerStarted
 * turns true, Update schedules UpdateTime to count givenTimeInGame down once a second, and when
 * the count reaches zero it hides the jump buttons and runs GameOver once. GameOver records the
 * winner in PlayerPrefs, shows the result pop-ups and, two seconds later, the post-game menu,
 * whose buttons are found by raycasting taps through both cameras.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainGame_2Players : MonoBehaviour {
	public int player1Score;
	public int player2Score;
	
	/// <summary>
	/// Each half of the screen has its own camera, and Update casts every click through both, so a
	/// button is found whichever half it sits in.
	/// </summary>
	public Camera camera1;
	public Camera camera2;
	public TextMesh player1Score3DText;
	public TextMesh player2Score3DText;
	public TextMesh timer13DText;
	public TextMesh timer23DText;
	public TextMesh player1Wins3DText;
	public TextMesh player2Wins3DText;
	public GameObject PostGamePopUp;
	public GameObject PreGamePopUp;
	
	public GameObject player1winPopUp;
	public GameObject player2winPopUp;
	
	public GameObject player1loosePopUp;
	public GameObject player2loosePopUp;

	public GameObject drawPopUp;

	public GameObject removeAdsButton;
	
	public GameObject p1OneJumpButton;
	public GameObject p1TwoJumpButton;
	public GameObject p2OneJumpButton;
	public GameObject p2TwoJumpButton;

	/// <summary>
	/// Nothing in this class sets this to true. When it becomes true, Update clears it and
	/// schedules one repeating UpdateTime.
	/// </summary>
	public bool timerStarted;
	/// <summary>
	/// Ensures GameOver starts only once, even though givenTimeInGame stays at zero on every later
	/// frame.
	/// </summary>
	bool gameOver;
	/// <summary>
	/// This is both the match length in seconds and the live countdown, which UpdateTime lowers in
	/// place.
	/// </summary>
	public int givenTimeInGame = 30;

	public GameObject rateGameButton;

	public Sounds sounds;

	public void Awake () {
		Time.timeScale = 1;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so the button stays visible until a
		// purchase has stored 1.
		if(PlayerPrefs.GetInt("playerMadeAPurchase") == 1)
			removeAdsButton.SetActive(false);
		
		PreGamePopUp.SetActive(true);

		p1OneJumpButton.SetActive(true);
		p2OneJumpButton.SetActive(true);
		p1TwoJumpButton.SetActive(true);
		p2TwoJumpButton.SetActive(true);


		player1winPopUp.SetActive(false);
		player1loosePopUp.SetActive(false);
		
		player2winPopUp.SetActive(false);
		player2loosePopUp.SetActive(false);
		
		drawPopUp.SetActive(false);
		PostGamePopUp.SetActive(false);
		
		sounds = (Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds));
	}

	public void Start () {
		timer13DText.text = "Timer\n" + givenTimeInGame.ToString();
		timer23DText.text = "Timer\n" + givenTimeInGame.ToString();
		player1Score3DText.text = "Score\n" + player1Score.ToString();
		player2Score3DText.text = "Score\n" + player2Score.ToString();
		player1Wins3DText.text = "P1 wins\n" + PlayerPrefs.GetInt("Player1Wins").ToString();
		player2Wins3DText.text = "P2 wins\n" + PlayerPrefs.GetInt("Player2Wins").ToString();
		
		// The count goes up on every load of this scene, replays included, and GameOver compares
		// it with the rate-game threshold.
		PlayerPrefs.SetInt("numberOfTimesPlayed", PlayerPrefs.GetInt("numberOfTimesPlayed")+1);
		Debug.Log("############ numberOfTimesPlayed = "+PlayerPrefs.GetInt("numberOfTimesPlayed"));
	}

	// Update is called once per frame
	public void Update () {

		// The first matching branch wins, so one click triggers at most one action.
		if(Input.GetMouseButtonDown(0)){
			Ray ray1 = camera1.ScreenPointToRay(Input.mousePosition);
			Ray ray2 = camera2.ScreenPointToRay(Input.mousePosition);

			RaycastHit2D hit1 = Physics2D.GetRayIntersection(ray1, Mathf.Infinity);
			RaycastHit2D hit2 = Physics2D.GetRayIntersection(ray2, Mathf.Infinity);

			// Play Again is accepted through either camera, More Games and Main Menu only through
			// camera1, and Remove Ads and Rate Game only through camera2.
			if(hit1.collider != null
			   && hit1.collider.transform.name == "PlayAgainButton"){
				
				sounds.PlayTouchSound();
				
				Application.LoadLevel("acc_mainGame_2Players");
			}else if(hit2.collider != null
			         && hit2.collider.transform.name == "PlayAgainButton"){
				
				sounds.PlayTouchSound();
				
				Application.LoadLevel("acc_mainGame_2Players");
			}else if(hit1.collider != null
			         && hit1.collider.transform.name == "MoreGamesButton"){
				
				sounds.PlayTouchSound();
				
				OpenMoreGames();
			}else if(hit1.collider != null
			         && hit1.collider.transform.name == "MainMenuButton"){
				
				sounds.PlayTouchSound();
				
				Application.LoadLevel("acc_mainMenuScene");
			}else if(hit2.collider != null 
			         && hit2.collider.transform.name == "RemoveAdsButton"){
				
				sounds.PlayTouchSound();
				
				GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToPurchaseProduct", NITH_IAP_products.noAds);
			}else if(hit2.collider != null 
			         && hit2.collider.transform.name == "RateGameButton"){
				
				sounds.PlayTouchSound();
				
				ShowRateGameLink();
			}
		}
		
		
		// Escape, which is also the Android back button, returns to the main menu at any time.
		if(Input.GetKeyDown(KeyCode.Escape)){
			Application.LoadLevel("acc_mainMenuScene");
		}

		
		if(timerStarted){
			timerStarted = false;
			// The first tick comes one second after scheduling, then one every second until
			// UpdateTime cancels it.
			InvokeRepeating("UpdateTime", 1.0f, 1.0f);
		}
		
		// For example, with 30 seconds the count reaches 0 after 30 ticks, and on the next frame
		// the jump buttons are hidden and GameOver starts.
		if(givenTimeInGame <= 0 && gameOver == false){
			p1OneJumpButton.SetActive(false);
			p2OneJumpButton.SetActive(false);
			p1TwoJumpButton.SetActive(false);
			p2TwoJumpButton.SetActive(false);

			gameOver = true;
			StartCoroutine(GameOver());
		}
	}
	
	public IEnumerator GameOver(){
		ShowChartBoostAd();
		
		// A threshold that was never stored reads as 0, so the button would show from the first
		// game.
		if(PlayerPrefs.GetInt("numberOfTimesPlayed") >= PlayerPrefs.GetInt("numberOfTimesNeededToPlayForRateGameToAppear"))
			rateGameButton.SetActive(true);
		else
			rateGameButton.SetActive(false);
		
		// Exactly one branch runs. The winner's stored win count goes up by one and a win and a
		// lose pop-up appear, while a tie changes neither total.
		if(player1Score > player2Score){
			
			PlayerPrefs.SetInt("Player1Wins", (PlayerPrefs.GetInt("Player1Wins")+1));
			player1winPopUp.SetActive(true);
			player2loosePopUp.SetActive(true);
		}else if(player1Score < player2Score){
			
			PlayerPrefs.SetInt("Player2Wins", (PlayerPrefs.GetInt("Player2Wins")+1));
			player2winPopUp.SetActive(true);
			player1loosePopUp.SetActive(true);
		}else if(player1Score == player2Score){
			drawPopUp.SetActive(true);
		}
		
		// The result pop-ups stay up alone for two seconds before the post-game menu appears.
		yield return new WaitForSeconds(2);
		
		PostGamePopUp.SetActive(true);
	}
	
	public void UpdatePlayer1Score (int score) {
		player1Score += score;
		player1Score3DText.text = "Score\n" + player1Score.ToString();
	}
	
	
	public void UpdatePlayer2Score (int score) {
		player2Score += score;
		player2Score3DText.text = "Score\n" + player2Score.ToString();
	}
	
	/// <summary>
	/// Each tick above zero lowers the count. The tick that finds it already at zero cancels the
	/// repetition, so the labels end on 0.
	/// </summary>
	public void UpdateTime(){
		
		if(givenTimeInGame > 0){
			givenTimeInGame--;
		}else if(givenTimeInGame == 0){
			CancelInvoke("UpdateTime");
		}
		
		timer13DText.text = "Timer\n" + givenTimeInGame.ToString();
		timer23DText.text = "Timer\n" + givenTimeInGame.ToString();
	}

	public void ShowChartBoostAd(){
		if(GameObject.Find("ChartboostPersistentObject") != null)
			GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");
	}
	
	/// <summary>
	/// Opens the rating link stored under the key for the current store value, and an unknown or
	/// missing store value opens nothing.
	/// </summary>
	public void ShowRateGameLink(){
		if(PlayerPrefs.GetString("appstore") == "google"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_googlePlay"));
		}else if(PlayerPrefs.GetString("appstore") == "amazon"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_amazon"));
		}else if(PlayerPrefs.GetString("appstore") == "ios"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_ios"));
		}else if(PlayerPrefs.GetString("appstore") == "slideme"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_slideme"));
		}else if(PlayerPrefs.GetString("appstore") == "opera"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_opera"));
		}else if(PlayerPrefs.GetString("appstore") == "samsung"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_samsung"));
		}else if(PlayerPrefs.GetString("appstore") == "mobango"){
			Application.OpenURL(PlayerPrefs.GetString("rateGameLink_mobango"));
		}//end else-if
	}//end ShowRateGameLink()
	
	/// <summary>
	/// Uses the same store lookup as ShowRateGameLink, but with the more-games page keys.
	/// </summary>
	public void OpenMoreGames(){
		if(PlayerPrefs.GetString("appstore") == "google"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_googlePlay"));
		}else if(PlayerPrefs.GetString("appstore") == "amazon"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_amazon"));
		}else if(PlayerPrefs.GetString("appstore") == "ios"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_ios"));
		}else if(PlayerPrefs.GetString("appstore") == "slideme"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_slideme"));
		}else if(PlayerPrefs.GetString("appstore") == "opera"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_opera"));
		}else if(PlayerPrefs.GetString("appstore") == "samsung"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_samsung"));
		}else if(PlayerPrefs.GetString("appstore") == "mobango"){
			Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_mobango"));
		}//end else-if
	}//end OpenMoreGames()

	public void Showleaderboards () {
	}
}
