/*
 * Spawns obstacles and coins at its own position. The first spawn comes after a random 0.5–1.5 s,
 * and each spawn then follows 1.5–3 s after the one before. Alongside that, two self-rescheduling
 * Invoke loops run. One shifts the spawner sideways every 2 s. The other raises moveSpeed by 0.1
 * every 2 s until it passes 20.
 */
using UnityEngine;

public class SpannerScript : MonoBehaviour
{
    public GameObject enemySmall;
    public GameObject enemyBig;
    public GameObject flyingEnemySmall;
    public GameObject flyingEnemyBig;
    public GameObject coin;

    /// <summary>
    /// Added height for flying enemies; the coin height is chosen separately at random.
    /// </summary>
    public float yOffset = 2.5f;
    public float xOffset;

    public int randomNo;
    public float firstSpawnAfter;
    public float spawnGap;

    public float moveSpeed = 4f;

    void Start()
    {
        firstSpawnAfter = Random.Range(0.5f, 1.5f);
        // Each SpawnEnemy schedules the next one after the random spawnGap it sets.
        Invoke("SpawnEnemy", firstSpawnAfter);
        IncreaseMoveSpeed();
        SpannerChangePositions();
    }

    void Update()
    {

    }

    public void IncreaseMoveSpeed()
    {
        // Starting from 4, it takes about 161 steps, roughly 320 seconds, to exceed 20, after
        // which rescheduling stops.
        if (moveSpeed > 20)
        {
            //don't increase anymore
        }
        else
        {
            moveSpeed = moveSpeed + 0.1f;
            Invoke("IncreaseMoveSpeed", 2);
        }
    }
    
    public void SpawnEnemy()
    {
        // The int overload excludes the upper bound, so this gives 0–24, 25 equally likely values.
        randomNo = Random.Range(0, 25);
        spawnGap = Random.Range(1.5f, 3f);
        // The next spawn is scheduled before any branch runs, so the loop continues even on the
        // roll that spawns nothing.
        Invoke("SpawnEnemy", spawnGap);
        // Odds out of 25: flying big 2, flying small 3, big 3, small 9, coin 4, and for 0–3
        // nothing, so 4 in 25 rolls leave a gap.
        if (randomNo >= 23)
        {
            //flying big enemy
            Instantiate(flyingEnemyBig, new Vector3(transform.position.x, transform.position.y + yOffset, transform.position.z), Quaternion.identity);
        }
        else if (randomNo >= 20 && randomNo < 23)
        {
            //flying small enemy
            Instantiate(flyingEnemySmall, new Vector3(transform.position.x, transform.position.y + yOffset, transform.position.z), Quaternion.identity);
        }
        else if (randomNo >= 17 && randomNo < 20)
        {
            //big enemy
            Instantiate(enemyBig, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), Quaternion.identity);
        }
        else if (randomNo >= 8 && randomNo < 17)
        {
            //small enemy
            Instantiate(enemySmall, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        }
        else if (randomNo >= 4 && randomNo < 8)
        {
            //coin
            Instantiate(coin, new Vector3(transform.position.x, transform.position.y + Random.Range(0.1f, 2.5f), transform.position.z), Quaternion.identity);
        }
    }

    public void SpannerChangePositions()
    {
        // Integer range -1 to 1, so each step moves the spawner left by one, right by one, or not
        // at all, with no bound on total drift.
        xOffset = Random.Range(-1, 2);
        transform.position = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
        Invoke("SpannerChangePositions", 2);
    }
}
