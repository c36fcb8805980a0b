/*
 * Copies the store choice, per-store ad IDs, store links and the rate-game threshold from
 * Inspector fields into PlayerPrefs when the object wakes, so code in other scenes can read them
 * by key. Each key string is the field's own name, and the store is saved as the enum's name.
 * MainGame reads that store name to pick which link key to open. Because Awake rewrites every key
 * on each run, Inspector values replace anything saved earlier.
 */
using UnityEngine;

[System.Serializable]
public class GlobalSettingsAndVariables : MonoBehaviour {

	//set the appstore to be used in the current build    
	public AppStores appstore;

    //admob
    // Interstitial Ad ids (Available from AdMob.com account).
    public string googlePlay_admobID;
    public string amazon_admobID;
    public string ios_admobID;
    public string slideme_admobID;
    public string opera_admobID;
    public string samsung_admobID;
    public string mobango_admobID;
    // Chartboost stuff
    public string googlePlay_chartboostID;
    /// <summary>
    /// Each store has an ID field and a signature field; both are written as separate keys with the
    /// same store prefix.
    /// </summary>
    public string googlePlay_chartboostAppSignature;
    public string amazon_chartboostID;
    public string amazon_chartboostAppSignature;
    public string ios_chartboostID;
    public string ios_chartboostAppSignature;
    public string slideme_chartboostID;
    public string slideme_chartboostAppSignature;
    public string opera_chartboostID;
    public string opera_chartboostAppSignature;
    public string samsung_chartboostID;
    public string samsung_chartboostAppSignature;
    public string mobango_chartboostID;
    public string mobango_chartboostAppSignature;
    // more games links
    public string moreGamesPage_googlePlay = string.Empty;
    /// <summary>
    /// MainGame.OpenMoreGames reads one of these keys, chosen by the stored appstore string. The
    /// iOS entry is also opened by the promo button when the store is "ios".
    /// </summary>
    public string moreGamesPage_amazon = string.Empty;
    public string moreGamesPage_ios = string.Empty;
    public string moreGamesPage_slideme = string.Empty;
    public string moreGamesPage_opera = string.Empty;
    public string moreGamesPage_samsung = string.Empty;
    public string moreGamesPage_mobango = string.Empty;
    // rate game links
    public string rateGameLink_googlePlay = string.Empty;
    public string rateGameLink_amazon = string.Empty;
    public string rateGameLink_ios = string.Empty;
    public string rateGameLink_slideme = string.Empty;
    public string rateGameLink_opera = string.Empty;
    public string rateGameLink_samsung = string.Empty;
    public string rateGameLink_mobango = string.Empty;
    // number of times needed played to rate game
    public int numberOfTimesNeededToPlayForRateGameToAppear = 15;

	//###################################################

    void Awake ()
    {
        // set AppStore PlayerPref.
        PlayerPrefs.SetString("appstore", appstore.ToString());
        // Reads the value back to log exactly what was stored. MainGame compares it with "google",
        // "amazon", "ios", "slideme", "opera", "samsung" and "mobango". A store whose enum name
        // differs from those strings opens no link.
        Debug.Log(PlayerPrefs.GetString("appstore"));
        // Readers look values up by these literal key strings, so renaming a field means keeping
        // its key string unchanged, or updating every reader.
        PlayerPrefs.SetString("googlePlay_admobID", googlePlay_admobID);
        PlayerPrefs.SetString("amazon_admobID", amazon_admobID);
        PlayerPrefs.SetString("ios_admobID", ios_admobID);
        PlayerPrefs.SetString("slideme_admobID", slideme_admobID);
        PlayerPrefs.SetString("opera_admobID", opera_admobID);
        PlayerPrefs.SetString("samsung_admobID", samsung_admobID);
        PlayerPrefs.SetString("mobango_admobID", mobango_admobID);
        // set chartboost stuff
        PlayerPrefs.SetString("googlePlay_chartboostID", googlePlay_chartboostID);
        // MainGame does not read these keys directly. It only broadcasts ShowChartboostAd_invoked
        // to a ChartboostPersistentObject if one exists in the scene.
        PlayerPrefs.SetString("googlePlay_chartboostAppSignature", googlePlay_chartboostAppSignature);
        PlayerPrefs.SetString("amazon_chartboostID", amazon_chartboostID);
        PlayerPrefs.SetString("amazon_chartboostAppSignature", amazon_chartboostAppSignature);
        PlayerPrefs.SetString("ios_chartboostID", ios_chartboostID);
        PlayerPrefs.SetString("ios_chartboostAppSignature", ios_chartboostAppSignature);
        PlayerPrefs.SetString("slideme_chartboostID", slideme_chartboostID);
        PlayerPrefs.SetString("slideme_chartboostAppSignature", slideme_chartboostAppSignature);
        PlayerPrefs.SetString("opera_chartboostID", opera_chartboostID);
        PlayerPrefs.SetString("opera_chartboostAppSignature", opera_chartboostAppSignature);
        PlayerPrefs.SetString("samsung_chartboostID", samsung_chartboostID);
        PlayerPrefs.SetString("samsung_chartboostAppSignature", samsung_chartboostAppSignature);
        PlayerPrefs.SetString("mobango_chartboostID", mobango_chartboostID);
        PlayerPrefs.SetString("mobango_chartboostAppSignature", mobango_chartboostAppSignature);
        // set more games links
        PlayerPrefs.SetString("moreGamesPage_googlePlay", moreGamesPage_googlePlay);
        // Written in the same store order as the fields, one key per store.
        PlayerPrefs.SetString("moreGamesPage_amazon", moreGamesPage_amazon);
        PlayerPrefs.SetString("moreGamesPage_ios", moreGamesPage_ios);
        PlayerPrefs.SetString("moreGamesPage_slideme", moreGamesPage_slideme);
        PlayerPrefs.SetString("moreGamesPage_opera", moreGamesPage_opera);
        PlayerPrefs.SetString("moreGamesPage_samsung", moreGamesPage_samsung);
        PlayerPrefs.SetString("moreGamesPage_mobango", moreGamesPage_mobango);
        // set rate game links
        PlayerPrefs.SetString("rateGameLink_googlePlay", rateGameLink_googlePlay);
        // ShowRateGameLink opens one of these keys when the rate button is tapped. The button is
        // shown only once numberOfTimesPlayed reaches the threshold saved below. With 15,
        // MainGame.Start raises the count to 15 at the start of the 15th game, so that game's
        // game-over screen is the first to show the button.
        PlayerPrefs.SetString("rateGameLink_amazon", rateGameLink_amazon);
        PlayerPrefs.SetString("rateGameLink_ios", rateGameLink_ios);
        PlayerPrefs.SetString("rateGameLink_slideme", rateGameLink_slideme);
        PlayerPrefs.SetString("rateGameLink_opera", rateGameLink_opera);
        PlayerPrefs.SetString("rateGameLink_samsung", rateGameLink_samsung);
        // The threshold is saved last with SetInt, and MainGame.GameOver compares it with
        // numberOfTimesPlayed.
        PlayerPrefs.SetString("rateGameLink_mobango", rateGameLink_mobango);
        // number of times needed played to rate game
        PlayerPrefs.SetInt("numberOfTimesNeededToPlayForRateGameToAppear", numberOfTimesNeededToPlayForRateGameToAppear);
    }
}
