using UnityEngine;

[System.Serializable]
public class GrassSpannerScript : MonoBehaviour {
	
	//############### SPAWNING VARIABLES ##############
	public GameObject grass;
	public float spawnMin = 1f;
	public float spawnMax = 2f;
	public Vector3 spawnPosition; 

	//############# MOVEMENT
	public float moveSpeed = 0.045f;
	public float minSpeed = .1f;
	public float speedDecrease = .01f;

	

	//###################################################################################
	
	void Start () {
		
	
		//start spawn repeatedly
		Spawn();
		
		//Call Method to continuously decrease movespeed
		InvokeRepeating("DecreaseMoveSpeed",1,1);
		
		//Call Method to Increase Time between spawning next grass
		InvokeRepeating("IncreaseSpanningTime",1,1);
		
		
	}
	
	//#######################################################################################
	
	//respawn grass on custom position
	public void Spawn()
	{
		//instantiate an grass object at the place of the spawnpoint
		Instantiate(grass, new Vector3(this.transform.position.x , spawnPosition.y , spawnPosition.z ), Quaternion.identity);
		
		
		//start over after random time
		Invoke("Spawn",Random.Range(spawnMin, spawnMax));
	}

	/// <summary>
	/// This does nothing once moveSpeed is at or below minSpeed. Above that, it lowers the speed by
	/// speedDecrease once per second.
	/// </summary>
	public void DecreaseMoveSpeed()
	{
		if(moveSpeed <= minSpeed) return;
		
		moveSpeed -= speedDecrease;
		
	}
	
	public void IncreaseSpanningTime()
	{
		// Growth stops as soon as either bound hits its cap. With the defaults, spawnMin reaches
		// 1.5 after about 10 one-second steps. By then spawnMax is about 2.55, so it never reaches
		// 3.
		if(spawnMin >= 1.5f) return;
		if(spawnMax >= 3f) return;
		
		// The max grows slightly faster than the min, so the random spawn window widens as the
		// game goes on.
		spawnMin += .05f;
		spawnMax += .055f;
	}
	
	
	//#########################################################################################
	
}
