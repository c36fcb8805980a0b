/*
 * Puts this pickup at a random point inside the minX–maxX and minY–maxY box on load, and again
 * each time an object tagged Player enters its trigger.
 */
using UnityEngine;

public class ScorePickUpScript : MonoBehaviour
{
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;

    void Awake()
    {
        // Float Random.Range can return either bound, and z stays as placed.
        transform.position = new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), transform.position.z);
    }

	void Update ()
    {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            transform.position = new Vector3(Random.Range(minX, maxX), Random.Range(minY, maxY), transform.position.z);
        }
    }
}
