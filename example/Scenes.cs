// The scenes, built in code in place of Unity's scene files: just the objects that the scripts look
// up by name or hold in their public fields. Each object gets a place of its own on a row, so a tap
// on it hits it alone; the ground lies below the row.
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// The ground alone is put on this layer; Runner's mask 1 &lt;&lt; 8 = 256 selects just this
	/// layer for the players' ground checks.
	/// </summary>
	const int groundLayer = 8;
	/// <summary>
	/// Counts the row places handed out by Make(name); Build resets it, so each scene's first row
	/// object stands at x = 2.
	/// </summary>
	static int column;

	/// <summary>
	/// Engine.Load calls this through BuildScene; each object joins the scene in its GameObject
	/// constructor, and a level not named here builds an empty scene.
	/// </summary>
	public static void Build(string level) {
		column = 0;
		switch (level) {
			case "logo":
				Add<LogoScene>(Make("LogoScene"));
				GlobalSettingsAndVariables settings = Add<GlobalSettingsAndVariables>(Make("GlobalSettingsAndVariables"));
				settings.appstore = AppStores.google;
				settings.moreGamesPage_googlePlay = "https://example.com/more-games";
				settings.rateGameLink_googlePlay = "https://example.com/rate-game";
				break;
			case "acc_mainMenuScene":
				MainMenu();
				break;
			case "acc_mainGameScene":
				MainGame();
				break;
			case "acc_StoreScene":
				Store();
				break;
			case "acc_mainGame_2Players":
				TwoPlayers();
				break;
		}
	}

	static void MainMenu() {
		Common();
		MainMenu menu = Add<MainMenu>(Make("MainMenu"));
		Button("PlayGameButton");
		Button("2PlayGameButton");
		menu.exitGameButton = Button("ExitGameButton");
		menu.restorePurchasesButton = Button("RestorePurchasesButton");
		menu.removeAdsButton = Button("RemoveAdsButton");
		Ground();
		// The script must exist before Runner is called, because Runner hangs groundCheck under
		// the script's own object.
		Runner(Add<PlayerScript_MainMenu>(Body("MenuPlayer")));
		Add<Animator>(Make("player1Renderer"));
		Button("Enemy").tag = "Enemy";
	}

	static void MainGame() {
		Common();
		MainGame game = Add<MainGame>(Make("MainGame"));
		game.scoreInGame3DText = Text("scoreInGame3DText");
		game.coinsInGame3DText = Text("coinsInGame3DText");
		game.bestScoreGUI3DText = Text("bestScoreGUI3DText");
		// Popups are plain objects with no collider; the buttons and texts made under them drop
		// out of Find, taps and Update while the popup is inactive, since activeInHierarchy
		// follows the parent chain.
		game.PreGamePopUp = Make("PreGamePopUp");
		Add<PreGamePopUpText>(Text("PreGamePopUpText", game.PreGamePopUp).gameObject);
		game.YourScorePopUp = Make("YourScorePopUp");
		game.yourScoreText = Text("yourScoreText", game.YourScorePopUp);
		game.bestScoreText = Text("bestScoreText", game.YourScorePopUp);
		game.PausePopUp = Make("PausePopUp");
		Button("ResumeButton", game.PausePopUp);
		game.PostGamePopUp = Make("PostGamePopUp");
		foreach (string name in new[] { "PlayAgainButton", "MoreGamesButton", "MainMenuButton", "RemoveAdsButton", "galaxyClash2Promo" })
			Button(name, game.PostGamePopUp);
		game.rateGameButton = Button("RateGameButton", game.PostGamePopUp);
		game.pauseButton = Button("PauseButton");
		game.tapDetectionBoxes = Make("tapDetectionBoxes");
		Button("TapDetectionBox", game.tapDetectionBoxes);

		GameObject ready = Button("ReadyPopup");
		ready.tag = "PreGamePopUp";
		Add<Renderer>(ready);
		ReadyPopupScript popup = Add<ReadyPopupScript>(ready);
		// Tap boxes carry a 3D Collider, so Physics.Raycast finds them and Physics2D ray queries
		// do not.
		popup.tapDetectionBox1 = TapBox("TapDetectionBox1", game.tapDetectionBoxes);
		popup.tapDetectionBox2 = TapBox("TapDetectionBox2", game.tapDetectionBoxes);
		popup.tapDetectionBox3 = TapBox("TapDetectionBox3", game.tapDetectionBoxes);
		popup.Spanner1 = Spanner("Spanner1");
		popup.Spanner2 = Spanner("Spanner2");
		popup.Spanner3 = Spanner("Spanner3");

		Ground();
		Runner(Add<Player1Script>(Body("Player1")));
		Runner(Add<Player2Script>(Body("Player2")));
		Runner(Add<Player3Script>(Body("Player3")));
		for (int i = 1; i <= 3; i++) {
			// Find gives the first active object of that name, here the body just made.
			GameObject.Find("Player" + i).tag = "Player";
			// Built as buttons, the renderer objects have colliders and take taps of their own.
			GameObject player = Button("player" + i + "Renderer");
			Add<Renderer>(player);
			Add<Animator>(player);
			Add<Animator>(Make("player" + i + "Shadow"));
		}
		Add<PlayersControlScript>(Make("PlayersControlScript"));

		Add<ScoreTriggerScript>(Button("ScoreTrigger"));
		// Prefab leaves this object out of the scene; the second Engine.Prefab call, with a path,
		// registers it for Resources.Load, and removing it from the scene again does nothing.
		GameObject floatingScore = Prefab("MultipliedScore_TextMesh");
		Add<TextMesh>(floatingScore);
		Add<multipliedScore_TextMeshScript>(floatingScore);
		Engine.Prefab(floatingScore, "MultipliedScore_TextMesh");
		ScorePickUpScript pickup = Add<ScorePickUpScript>(Button("Pickup"));
		pickup.minX = 0;
		pickup.maxX = 40;
		pickup.minY = 10;
		pickup.maxY = 14;

		WaterScript water = Add<WaterScript>(Button("Water"));
		// Bubbles stays out of the scene; copies made by Instantiate carry ParicleDestroyScript
		// with them.
		water.bubbles = Prefab("Bubbles");
		Add<ParicleDestroyScript>(water.bubbles);

		// The hand comes before the grass spawner, so that it switches the spawner off before the
		// spawner's first frame.
		GameObject handObject = Make("Hand");
		Add<Animator>(handObject);
		HandScript hand = Add<HandScript>(handObject);
		// The stone's tag and Collider2D pass to each copy that Instantiate makes of it.
		hand.stone = Prefab("Stone");
		hand.stone.tag = "Rock";
		Add<Collider2D>(hand.stone);
		hand.stonePosition = new Vector3(0, 20, 0);
		// The spanner object stays in the scene, unlike its grass prefab.
		hand.spanners = Make("GrassSpanner");
		Add<GrassSpannerScript>(hand.spanners).grass = Prefab("Grass");
		Add<BodyScript>(Make("Body")).curvePoints = new[] { new Vector3(0, 5, 0), new Vector3(1, 6, 0), new Vector3(2, 5, 0) };
		TextMesh tapNow = Text("TapNow");
		tapNow.text = "Tap now";
		Add<TapNowScript>(tapNow.gameObject);
	}

	static void Store() {
		Common();
		ScoreSceneScript store = Add<ScoreSceneScript>(Make("ScoreSceneScript"));
		store.coinsInGame3DText = Text("coinsInGame3DText");
		store.yourMultiplier3DText = Text("yourMultiplier3DText");
		store.coinsRequiredForNextUpgrade = Text("coinsRequiredForNextUpgrade");
		store.notEnoughCoins = Make("notEnoughCoins");
		store.upgradeConfirmation = Make("upgradeConfirmation");
		Button("yes", store.upgradeConfirmation);
		Button("no", store.upgradeConfirmation);
		foreach (string name in new[] { "PlayAgainButton", "MainMenuButton", "500Coins", "1500Coins", "3000Coins", "5000Coins", "10000Coins", "UpgradeScoreMultiplierButton" })
			Button(name);
		Add<TipScript>(Text("Tip").gameObject);
	}

	static void TwoPlayers() {
		Common();
		MainGame_2Players game = Add<MainGame_2Players>(Make("MainGame_2Players"));
		// Both cameras look from the origin, so a tap reaches both halves of the screen.
		game.camera1 = Add<Camera>(Make("camera1", 0, 0));
		game.camera2 = Add<Camera>(Make("camera2", 0, 0));
		game.player1Score3DText = Text("player1Score3DText");
		game.player2Score3DText = Text("player2Score3DText");
		game.timer13DText = Text("timer13DText");
		game.timer23DText = Text("timer23DText");
		game.player1Wins3DText = Text("player1Wins3DText");
		game.player2Wins3DText = Text("player2Wins3DText");
		// In this scene the pregame popup is the object named ReadyPopup.
		game.PreGamePopUp = Make("ReadyPopup");
		Add<ReadyPopupScript_2Player>(game.PreGamePopUp);
		Add<PreGamePopUpText_Player1>(Text("PreGamePopUpText_Player1", game.PreGamePopUp).gameObject);
		Add<PreGamePopUpText_Player2>(Text("PreGamePopUpText_Player2", game.PreGamePopUp).gameObject);
		game.player1winPopUp = Make("player1winPopUp");
		game.player2winPopUp = Make("player2winPopUp");
		game.player1loosePopUp = Make("player1loosePopUp");
		game.player2loosePopUp = Make("player2loosePopUp");
		game.drawPopUp = Make("drawPopUp");
		game.p1OneJumpButton = Make("p1OneJumpButton");
		game.p1TwoJumpButton = Make("p1TwoJumpButton");
		game.p2OneJumpButton = Make("p2OneJumpButton");
		game.p2TwoJumpButton = Make("p2TwoJumpButton");
		game.PostGamePopUp = Make("PostGamePopUp");
		Button("PlayAgainButton", game.PostGamePopUp);
		Button("MoreGamesButton", game.PostGamePopUp);
		Button("MainMenuButton", game.PostGamePopUp);
		game.removeAdsButton = Button("RemoveAdsButton", game.PostGamePopUp);
		game.rateGameButton = Button("RateGameButton", game.PostGamePopUp);
	}

	// The main camera, the sounds, and the purchase and ad receivers, which every other scene has.
	static void Common() {
		// Tagged MainCamera so that Camera.main finds it; at the origin, ScreenPointToRay keeps a
		// screen point equal to its world point, which the host's tap relies on.
		Add<Camera>(Make("MainCamera", 0, 0)).gameObject.tag = "MainCamera";
		Sounds sounds = Add<Sounds>(Make("Sounds"));
		// Each sound has its own object, so Play prints that object's name, such as Sound
		// JumpSound.
		sounds.touch = Add<AudioSource>(Make("TouchSound"));
		sounds.jump = Add<AudioSource>(Make("JumpSound"));
		sounds.dead = Add<AudioSource>(Make("DeadSound"));
		sounds.coinpickup = Add<AudioSource>(Make("CoinSound"));
		sounds.score = Add<AudioSource>(Make("ScoreSound"));
		// These receivers are made again in each scene, because Engine.Load destroys every object.
		Add<NITH_IAP>(Make("IAPPersistentObject"));
		Add<ChartboostAds>(Make("ChartboostPersistentObject"));
	}

	/// <summary>
	/// Places an object at a fixed point without using a row place; the parent ties only activity
	/// and destruction to it, not position, since positions here are absolute.
	/// </summary>
	static GameObject Make(string name, float x, float y, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Make(string name, GameObject parent = null) {
		// Row places are 2 apart and colliders are 1 wide, so the boxes do not overlap: the third
		// object stands at x = 6 and its box spans 5.5 to 6.5.
		return Make(name, 2 * ++column, 0, parent);
	}

	static GameObject Prefab(string name) {
		// The constructor puts the object in the scene and Engine.Prefab takes it out again, so
		// Find, Update and taps skip it, while components can still be added to it.
		return Engine.Prefab(new GameObject(name));
	}

	/// <summary>
	/// No Awake runs here; Engine.Load wakes the scripts once Build returns.
	/// </summary>
	static T Add<T>(GameObject go) where T : Component, new() {
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A row object with a 1 by 1 Collider2D, which a tap ray at its position finds.
	/// </summary>
	static GameObject Button(string name, GameObject parent = null) {
		GameObject go = Make(name, parent);
		Add<Collider2D>(go);
		return go;
	}

	static TextMesh Text(string name, GameObject parent = null) {
		return Add<TextMesh>(Make(name, parent));
	}

	static GameObject TapBox(string name, GameObject parent) {
		GameObject go = Make(name, parent);
		Add<Collider>(go);
		return go;
	}

	static GameObject Spanner(string name) {
		SpannerScript spanner = Add<SpannerScript>(Make(name));
		spanner.enemySmall = Prefab("EnemySmall");
		spanner.enemyBig = Prefab("EnemyBig");
		spanner.flyingEnemySmall = Prefab("FlyingEnemySmall");
		spanner.flyingEnemyBig = Prefab("FlyingEnemyBig");
		spanner.coin = Prefab("Coin");
		spanner.spawnGap = 2;
		return spanner.gameObject;
	}

	static void Ground() {
		// At y = -50 and 1000 wide, the ground spans x from -500 to 500 under the row, and a tap
		// on the row at y = 0 misses it.
		GameObject ground = Make("Ground", 0, -50);
		ground.layer = groundLayer;
		Add<Collider2D>(ground).size = new Vector2(1000, 1);
	}

	// A body that touches (Rigidbody2D, Collider2D) with its groundCheck standing on the ground.
	static GameObject Body(string name) {
		GameObject body = Button(name);
		Add<Rigidbody2D>(body);
		return body;
	}

	// Player1..3Script and PlayerScript_MainMenu share these fields but no type.
	static void Runner(dynamic player) {
		Component script = player;
		// groundCheck sits as a child at the player's x and the ground's y; for a player at x = 4,
		// OverlapCircle at (4, -50) finds the ground at distance 0.
		player.groundCheck = Make("groundCheck", script.transform.position.x, -50, script.gameObject).transform;
		player.whatIsGround = (LayerMask)(1 << groundLayer);
		player.forceToBeApplied = 300f;
	}
}
