/*
 * Hides the three spawners and their tap detection boxes when the scene loads, then waits for the
 * first tap while MainGame.gameStarted is false. That tap hides the popup and marks the game
 * started. It turns on spawner 1 after 0.3 seconds, then spawner 2 and spawner 3 later. The shared
 * gameStarted flag is what stops later taps from repeating this.
 */
using UnityEngine;
using System.Collections;

public class ReadyPopupScript : MonoBehaviour
{
    public GameObject tapDetectionBox1;
    public GameObject tapDetectionBox2;
    public GameObject tapDetectionBox3;
    public GameObject Spanner1;
    public GameObject Spanner2;
    public GameObject Spanner3;

    public MainGame mainGameScript;

    void Awake()
    {
        tapDetectionBox1.SetActive(false);
        tapDetectionBox2.SetActive(false);
        tapDetectionBox3.SetActive(false);
        Spanner1.SetActive(false);
        Spanner2.SetActive(false);
        Spanner3.SetActive(false);

        // The lookup goes by the exact object name "MainGame", so the scene must contain an object
        // with that name and a MainGame component.
        mainGameScript = (MainGame)GameObject.Find("MainGame").GetComponent(typeof(MainGame));
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !mainGameScript.gameStarted) //first touch
        {
            StartCoroutine(Touched());
        }
    }

    /// <summary>
    /// Hiding the renderer and collider stops the popup showing again; gameStarted keeps later taps
    /// from starting this coroutine again.
    /// </summary>
    IEnumerator Touched()
    {
        renderer.enabled = false;
        collider2D.enabled = false;
        mainGameScript.gameStarted = true;
        yield return new WaitForSeconds (0.3f);
        tapDetectionBox1.SetActive(true);
        Spanner1.SetActive(true);
        // Both coroutines start together, so their waits overlap rather than add up: spawner 2
        // appears about 10.3 s after the tap and spawner 3 about 25.3 s after it, not 35.3 s.
        StartCoroutine(InitiateSpanner2());
        StartCoroutine(InitiateSpanner3());
    }

    IEnumerator InitiateSpanner2()
    {
        yield return new WaitForSeconds(10);
        Spanner2.SetActive(true);
        tapDetectionBox2.SetActive(true);
    }

    IEnumerator InitiateSpanner3()
    {
        yield return new WaitForSeconds(25);
        Spanner3.SetActive(true);
        tapDetectionBox3.SetActive(true);
    }
}
