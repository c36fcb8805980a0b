/*
 * Adds to the score when a Player-tagged object crosses this trigger. It then spawns a floating
 * score label one unit below the trigger and removes the trigger.
 */
using UnityEngine;

public class ScoreTriggerScript : MonoBehaviour
{
    public MainGame mainGameScript;
    public GameObject multipliedScoreParticles;

    void Start()
    {
        // Loads the label prefab by name from a Resources folder.
        multipliedScoreParticles = (GameObject)Resources.Load("MultipliedScore_TextMesh");
        mainGameScript = (MainGame)GameObject.Find("MainGame").GetComponent(typeof(MainGame));
    }

    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // The scoring itself, including any multiplier, is done by MainGame.
            mainGameScript.UpdateScoreInGame();
            Instantiate(multipliedScoreParticles, transform.position + new Vector3(0, -1, 0), Quaternion.identity);
            // Removing the trigger takes it out of play after it has scored.
            Destroy(gameObject);
        }
    }
}
