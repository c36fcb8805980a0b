/*
 * Ends the game when a Rock-tagged object enters this water trigger. It spawns bubbles at the
 * fixed bubblesPosition and plays the dead sound. Half a second later it starts MainGame's
 * GameOver coroutine.
 */
using UnityEngine;
using System.Collections;

public class WaterScript : MonoBehaviour
{
    public MainGame mainGameScript;
    public Sounds sounds;
    public GameObject bubbles;
    public Vector3 bubblesPosition;

    void Start()
    {
        mainGameScript = (MainGame)GameObject.Find("MainGame").GetComponent(typeof(MainGame));
        sounds = (Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds));
    }

    void Update()
    {

    }

    /// <summary>
    /// Unity runs this trigger handler as a coroutine, so the half-second wait delays game over
    /// without blocking the frame.
    /// </summary>
    IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Rock")
        {
            Instantiate(bubbles, bubblesPosition, Quaternion.identity);
            sounds.PlayDeadSound();
            yield return new WaitForSeconds(0.5f);
            // This object runs the GameOver coroutine, so disabling or destroying the water object
            // would stop it.
            StartCoroutine(mainGameScript.GameOver()); 
        }
    }
}
