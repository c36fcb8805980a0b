/*
 * Runs the score scene. Each tap is raycast and routed by the name of the collider it hits:
 * replay, main menu, coin packs, or the score-multiplier upgrade. Coin and multiplier values live
 * in PlayerPrefs, and the coin display is refreshed once per second. Coin-pack taps only forward a
 * product ID to IAPPersistentObject. The upgrade goes through a yes/no confirmation before coins
 * are spent.
 */
using UnityEngine;
using System.Collections;

public class ScoreSceneScript : MonoBehaviour
{
    /// <summary>
    /// Cost is grade × 5 + 30, so grade 0 costs 30 and grade 2 costs 40; it is recomputed after
    /// every purchase.
    /// </summary>
    int costToBuyNextMultiplierGrade;
    public TextMesh coinsInGame3DText;
    public TextMesh yourMultiplier3DText;
    public TextMesh coinsRequiredForNextUpgrade;
    public GameObject notEnoughCoins;
    public GameObject upgradeConfirmation;

    public int yourMultiplier;

    public Sounds sounds;

    void Awake()
    {
        // Starts at once and repeats every second, so changes to goldCoins made elsewhere, such as
        // a coin-pack purchase, reach the display within a second.
        InvokeRepeating("CheckNumberOfCoins", 0,1);
        notEnoughCoins.SetActive(false);
        upgradeConfirmation.SetActive(false);
        costToBuyNextMultiplierGrade = (PlayerPrefs.GetInt("scoreMultiplierGrade") * 5) + 30;
        sounds = (Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds));
    }

    void Start()
    {
        // An unset scoreMultiplierGrade key reads as 0.
        yourMultiplier3DText.text = "Your\nScore Multiplier\n" + PlayerPrefs.GetInt("scoreMultiplierGrade");
        coinsRequiredForNextUpgrade.text = "Next Upgrade For\n" + costToBuyNextMultiplierGrade + " Coins";
    }

    public void CheckNumberOfCoins()
    {
        coinsInGame3DText.text = "Coins\n" + PlayerPrefs.GetInt("goldCoins");
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) //first touch
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // A screen ray against 2D colliders; hit.collider is null when the tap misses
            // everything.
            RaycastHit2D hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);

            // Only one branch runs per tap, chosen by the exact GameObject name of the hit
            // collider.
            if (hit.collider != null && hit.collider.transform.name == "PlayAgainButton")
            {
                sounds.PlayTouchSound();
                Application.LoadLevel("acc_mainGameScene");
            }
            else if (hit.collider != null && hit.collider.transform.name == "MainMenuButton")
            {
                sounds.PlayTouchSound();
                Application.LoadLevel("acc_mainMenuScene");
            }

            else if (hit.collider != null && hit.collider.transform.name == "500Coins")
            {
                sounds.PlayTouchSound();
                // The string is the product ID handed to TryToConsumeProduct on
                // IAPPersistentObject and its children; any coins it grants arrive through
                // PlayerPrefs.
                GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToConsumeProduct", "500coins3jump");
            }
            else if (hit.collider != null && hit.collider.transform.name == "1500Coins")
            {
                sounds.PlayTouchSound();
                GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToConsumeProduct", "1500coins3jump");
            }
            else if (hit.collider != null && hit.collider.transform.name == "3000Coins")
            {
                sounds.PlayTouchSound();
                GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToConsumeProduct", "3000coins3jump");
            }
            else if (hit.collider != null && hit.collider.transform.name == "5000Coins")
            {
                sounds.PlayTouchSound();
                GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToConsumeProduct", "5000coins3jump");
            }
            else if (hit.collider != null && hit.collider.transform.name == "10000Coins")
            {
                sounds.PlayTouchSound();
                GameObject.Find("IAPPersistentObject").BroadcastMessage("TryToConsumeProduct", "10000coins3jump");
            }

            else if (hit.collider != null && hit.collider.transform.name == "UpgradeScoreMultiplierButton")
            {
                sounds.PlayTouchSound();
                // Only shows the confirmation; coins are spent in the "yes" branch.
                upgradeConfirmation.SetActive(true);
            }
            else if (hit.collider != null && hit.collider.transform.name == "yes")
            {
                sounds.PlayTouchSound();
                upgradeConfirmation.SetActive(false);
                // Example: with 35 coins at grade 1, the cost is 35, so the purchase goes through,
                // leaving grade 2 and 0 coins, and the next cost becomes 40.
                if (PlayerPrefs.GetInt("goldCoins") >= costToBuyNextMultiplierGrade)
                {
                    PlayerPrefs.SetInt("scoreMultiplierGrade", PlayerPrefs.GetInt("scoreMultiplierGrade") + 1);
                    PlayerPrefs.SetInt("goldCoins", PlayerPrefs.GetInt("goldCoins") - costToBuyNextMultiplierGrade);
                    // The grade must be saved before this line so the new cost uses the raised
                    // grade.
                    costToBuyNextMultiplierGrade = (PlayerPrefs.GetInt("scoreMultiplierGrade") * 5) + 30;
                    coinsRequiredForNextUpgrade.text = "Next Upgrade For \n" + costToBuyNextMultiplierGrade + " Coins";
                    yourMultiplier3DText.text = "Your\nScore Multiplier\n" + PlayerPrefs.GetInt("scoreMultiplierGrade");
                }
                else
                {
                    StartCoroutine(TurnOffNotEnoughCoins());
                }
            }
            else if (hit.collider != null && hit.collider.transform.name == "no")
            {
                sounds.PlayTouchSound();
                upgradeConfirmation.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows the warning for 1.5 seconds.
    /// </summary>
    IEnumerator TurnOffNotEnoughCoins()
    {
        notEnoughCoins.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        notEnoughCoins.SetActive(false);
    }
}
