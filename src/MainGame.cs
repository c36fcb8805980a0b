using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainGame : MonoBehaviour {

	
	//global stuff
	//gold and current score during the game
	//increment gold when collected
	//increment score when jumped 
	public int scoreInGame = 0;
	public TextMesh scoreInGame3DText;
	
	public TextMesh coinsInGame3DText;
	
	
	public int multiplier;
	
	//for store
	public TextMesh bestScore3DText;

	//for game
	public TextMesh bestScoreGUI3DText;
	
	public TextMesh yourScoreText;
	public TextMesh bestScoreText;

	//GUI
	//open when player dies
	public GameObject PostGamePopUp;
	
	//shown in the beginning
	public GameObject PreGamePopUp;
	public GameObject YourScorePopUp;
	public GameObject PausePopUp;
	
	public bool paused;

	public GameObject pauseButton;

	//non static so can be set from outside
	public bool gameStarted = false;
	public bool scoreCounterStarted = true;
	
	private bool tappedForFirstTime = false;
	private bool timerStarted = false;
	
	private bool gameOver = false;
	
	public GameObject rateGameButton;
	
	//Destroy all player objects after death
	public GameObject player1Renderer;
	public GameObject player2Renderer;
	public GameObject player3Renderer;
	
	public GameObject tapDetectionBoxes;
	
	//Touch Sound
	public Sounds sounds;
	
	//######################################################################################
	
	//awake is called before all other initialization
	void Awake()
	{
		// The popups are set here in Awake, so they are already in the right state before any
		// Start runs. Only the pre-game popup and the pause button begin visible.
		PreGamePopUp.SetActive(true);
	
		
		pauseButton.SetActive(true);
	
		PausePopUp.SetActive(false);
		PostGamePopUp.SetActive(false);
		YourScorePopUp.SetActive(false);
		
		//fidn sounds
		sounds = (Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds));
		
		
		//find Players in scene to destroy them after death
		player1Renderer = GameObject.Find("player1Renderer");
		player2Renderer = GameObject.Find("player2Renderer");
		player3Renderer = GameObject.Find("player3Renderer"); 
		
		

		
	}
	
	//#####################################################################################
	// Use this for initialization
	void Start () {
	
		
		//get IAP multiplie4r
		multiplier = PlayerPrefs.GetInt("scoreMultiplierGrade");
		

		//set the 3d2 shown texts
		//coins and scores in mgame
		coinsInGame3DText.text = "Coins\n" + PlayerPrefs.GetInt("goldCoins");
		 
		
		
		// The in-game score starts from 0 each scene. Coins and best score are read from
		// PlayerPrefs, so they carry over between runs.
		scoreInGame3DText.text = "Score\n" + scoreInGame;
			
			//Best score in game
			bestScoreGUI3DText.text = "Best\n" + PlayerPrefs.GetInt("bestScore");
		
		//SEt numberOfTimesPlayede PlayerPref
		PlayerPrefs.SetInt("numberOfTimesPlayed" , (PlayerPrefs.GetInt("numberOfTimesPlayed") + 1));
		Debug.Log("############ numberOfTimesPlayed = " +PlayerPrefs.GetInt("numberOfTimesPlayed"));
		
	}
	
	//######################################################################################
	
	//if object is clicked
	void Update()
	{

		//if clicked:
		if(Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit2D  hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
			
			//if there is a hit - not NULL
			//if its the prep scene
			if(hit.collider != null && hit.collider.transform.tag == "PreGamePopUp")
			{			
				//nothing to do here
				
			}
			
			
			
			else
				
				//if its the post game scene
				//is the object PlayAgain clicked:
				if(hit.collider != null && hit.collider.transform.name == "PlayAgainButton")
				{
				sounds.PlayTouchSound();
				
					// Play again goes through the store scene, not straight back into this one.
					Application.LoadLevel("acc_StoreScene");
				}
			
			else
			
			//is the object MoreGames clicked:
				if(hit.collider != null && hit.collider.transform.name == "MoreGamesButton")
				{
				sounds.PlayTouchSound();
				
					OpenMoreGames();
				}
			
			else
			
			//is the object Main clicked:
				if(hit.collider != null && hit.collider.transform.name == "MainMenuButton")
				{
				sounds.PlayTouchSound();
				
					Application.LoadLevel("acc_mainMenuScene");
				}
			
			else
			
			//is the object Pause clicked:
				if(hit.collider != null && hit.collider.transform.name == "PauseButton")
				{
				sounds.PlayTouchSound();
				
					// The same coroutine toggles the pause state, so Pause and Resume both just
					// flip it.
					StartCoroutine(Pause());
				}
			
			else
			
			//is the object ResumeButton clicked:
				if(hit.collider != null && hit.collider.transform.name == "ResumeButton")
				{
				sounds.PlayTouchSound();
				
					StartCoroutine(Pause());
				}
			
			else
				
				//rateGameButton
				if(hit.collider != null && hit.collider.transform.name == "RateGameButton")
				{
				sounds.PlayTouchSound();
				
					ShowRateGameLink();
				}
			
			else
			
			//RemoveAdsButton
				if(hit.collider != null && hit.collider.transform.name == "RemoveAdsButton")
				{
				sounds.PlayTouchSound();
				
					GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToPurchaseProduct" , NITH_IAP_products.noAds);
				
				}
			
			else
			
			//if the object galaxyClash2Promo is clicked:
				if(hit.collider != null && hit.collider.transform.name == "galaxyClash2Promo")
				{
				sounds.PlayTouchSound();
				
					// Appstore values with no branch here make this tap do nothing.
					if(PlayerPrefs.GetString("appstore") == "google")
				{
					Application.OpenURL("market://details?id=google.telronia.com.game.plane.client");

				}
					
				else if(PlayerPrefs.GetString("appstore") == "amazon")
				{
					Application.OpenURL("amzn://apps/android?p=amazon.telronia.com.game.plane.client");

				}
				
				else if(PlayerPrefs.GetString("appstore") == "ios")
				{
					Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_ios"));

				}
				}
				
		}
				
				//Back button on Android
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// pause the running game when the user hits the back or escape key
			if(!gameOver && gameStarted)
			{
				StartCoroutine(Pause());
			}
		}
				
	}
	
	//#####################################################################################
	
	
	//GameOver funtion
	// wait until character falls both times
	//fade out score
	//open game over panel with fade in
	//incorporate chartboost ad
	public IEnumerator GameOver()
	{
	
			//delete 3 player renderer from scene
			DestroyAllPlayers();
			
			//make sure that the time isn't stopped
			Time.timeScale = 1;
			
			// no more retries
			gameOver = true;
			
			pauseButton.SetActive(false);
			
			//check for highscore
			if(scoreInGame > PlayerPrefs.GetInt("bestScore"))
			{
				//save new High Score
				PlayerPrefs.SetInt("bestScore", scoreInGame);
			}
			
			//Best score in game
			bestScoreGUI3DText.text = "Best\n" + PlayerPrefs.GetInt("bestScore");
			
			//timer wait for fall of character
			yield return new WaitForSeconds(.5f);
			
		

			//activate the YourScore panel with fadein
			YourScorePopUp.SetActive(true);
			
			//show scores
			yourScoreText.text = "Score \n" + scoreInGame;
			bestScoreText.text = "Best Score \n" + PlayerPrefs.GetInt("bestScore");
			
		
			//shoe rategame button if its needded number of times PlayerPrefs.GetInt("numberOfTimesPlayed")
			if(PlayerPrefs.GetInt("numberOfTimesPlayed") >= PlayerPrefs.GetInt("numberOfTimesNeededToPlayForRateGameToAppear"))
			{
				rateGameButton.SetActive(true);	
			}
			else
			{
				rateGameButton.SetActive(false);
			}
			
			
			//show cartboost ad
					ShowChartBoostAd();
				
			// The score popup stays up for 1.5 seconds after the ad request, then the post-game
			// panel replaces it.
			yield return new WaitForSeconds(1.5f);
			
			//Activate end panel with fadein
			YourScorePopUp.SetActive(false);
			PostGamePopUp.SetActive(true);			
	}
	//###################################################################################
	
	public void UpdateScoreInGame()
	{
		
		//update currentscore
		scoreInGame += multiplier + 1;
		
		//update score-text
		scoreInGame3DText.text = "Score\n" + scoreInGame;
		
	}
	//###################################################################################
	
	public void UpdateCoinsInGame()
	{
		//increment number in PlayerPref
		PlayerPrefs.SetInt("goldCoins", PlayerPrefs.GetInt("goldCoins") + 1);
		
		//update goldcoins
		coinsInGame3DText.text = "Coins\n" + PlayerPrefs.GetInt("goldCoins");
		
		
	}
	//##################################################################################
	
	public IEnumerator Pause()
	{
		// paused flips on every call, so pause and resume share this one method.
		paused= !paused;
		
		if(paused)
		{
			Time.timeScale = 0;

			// The tap boxes are switched off while paused so that taps cannot throw.
			tapDetectionBoxes.SetActive(false);
			
			PausePopUp.SetActive(true);					
		}
		else
			if(!paused)
		{
			
			
			Time.timeScale = 1;
			
			PausePopUp.SetActive(false);
			
			
			// They are switched back on 0.2 seconds after resuming. This keeps the resume tap
			// itself from counting as a throw.
			yield return new WaitForSeconds(.2f);
			
			tapDetectionBoxes.SetActive(true);	
		}
	
	}
	
	
	//#####################################################################################
	
	public void DestroyAllPlayers()
	{
		// Only the renderers and colliders are switched off. The objects stay in the scene, and
		// the Find calls in Awake must have found all three.
		player1Renderer.renderer.enabled = false;
		player1Renderer.collider2D.enabled = false;
		
		player2Renderer.renderer.enabled = false;
		player2Renderer.collider2D.enabled = false;
		
		player3Renderer.renderer.enabled = false;
		player3Renderer.collider2D.enabled = false;
		
		
	}
	

//#####################################################################################
//More games pages
//#####################################################################################
	public void ShowRateGameLink() {
	
	// Each store reads its own link key set by GlobalSettingsAndVariables. Any other appstore
	// value opens nothing.
	if(PlayerPrefs.GetString("appstore") == "google")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_googlePlay"));

		}
	
	else if(PlayerPrefs.GetString("appstore") == "amazon")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_amazon"));

		}
	
	else if(PlayerPrefs.GetString("appstore") == "ios")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_ios"));

		}
	
	else if(PlayerPrefs.GetString("appstore") == "slideme")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_slideme"));

		}
	
	else if(PlayerPrefs.GetString("appstore") == "opera")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_opera"));

		}
	
	else if(PlayerPrefs.GetString("appstore") == "samsung")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_samsung"));

		}
	
	else if(PlayerPrefs.GetString("appstore") == "mobango")
		{
		Application.OpenURL(PlayerPrefs.GetString("rateGameLink_mobango"));

		}
		
	}
	
	
//#####################################################################################
	
	public void ShowChartBoostAd() {
		
		// If the persistent ad object is missing, no ad is shown and nothing fails.
		if(GameObject.Find("ChartboostPersistentObject") != null)
		{
		GameObject.Find("ChartboostPersistentObject").BroadcastMessage("ShowChartboostAd_invoked");
		}
	}
	
	
//#####################################################################################
	
	public void OpenMoreGames() {
		
		// The store match works the same way as in ShowRateGameLink. If the stored link is empty,
		// an empty URL is opened.
		if(PlayerPrefs.GetString("appstore") == "google")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_googlePlay"));

		}
		
		else if(PlayerPrefs.GetString("appstore") == "amazon")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_amazon"));

		}
		
		else if(PlayerPrefs.GetString("appstore") == "ios")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_ios"));

		}

		else if(PlayerPrefs.GetString("appstore") == "slideme")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_slideme"));

		}
		
		else if(PlayerPrefs.GetString("appstore") == "opera")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_opera"));

		}
		
		else if(PlayerPrefs.GetString("appstore") == "samsung")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_samsung"));

		}
		
		else if(PlayerPrefs.GetString("appstore") == "mobango")
		{
		Application.OpenURL(PlayerPrefs.GetString("moreGamesPage_mobango"));

		}
	}

//#####################################################################################
	
	public void Showleaderboards()
	{
		
	}
	
	//#####################################################################################
}
