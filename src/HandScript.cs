using UnityEngine;


[System.Serializable]
public class HandScript : MonoBehaviour {	
	//animations
	public Animator anim = null; //Init animator variable.


	//INSTANTIATION
	public GameObject stone = null;
	public Vector3 stonePosition;
	
	
	//SPANNER rotation
	
	public GameObject spanners;	
	public bool moveMountains;
	//######################################################################################

	// Use this for initialization
	
	void Start () {
		spanners.SetActive(false);
		// Start resets vertical gravity to -9. This is needed because ChangeGravity may have
		// changed the global Physics2D.gravity in an earlier round.
		Physics2D.gravity = new Vector2(Physics2D.gravity.x, -9f);
		
		// Update calls SetBool on anim every tap, so an Animator must be on this object.
		anim = (Animator)this.gameObject.GetComponent(typeof(Animator));
	}
	
	
	//####################################################################
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			RaycastHit2D  hit = Physics2D.GetRayIntersection(ray, Mathf.Infinity);
			
			//if there is a hit - not NULL
			if(hit.collider != null)
			{
				//if name is  TapDetecionBox
				if(hit.collider.transform.name == "TapDetectionBox")
				{
					
					//set animation to be true
					anim.SetBool("thrown", true);
					
				}
			}
		}
		
	}
	
	
	//#####################################################################
	//Callback function
	//called via animation function
	//guide body along the invisible curve
	
	public void Move()
	{
		// Move needs a scene object named "Body" that has a BodyScript component.
		GameObject.Find("Body").GetComponent<BodyScript>().Move();
		
	}
	
	//################################################################
	//Called from AnimatorFunction at end of animation
	//instantiate the stone prefab
	public void InstantiateStone()
	{
		
		Instantiate(stone,stonePosition, Quaternion.identity);
		
		// From one second after the throw, gravity is re-rolled every second. Each further call to
		// InstantiateStone adds another repeating invoke on top of the existing ones.
		InvokeRepeating("ChangeGravity",1,1);
		
	}
	
	public void ChangeGravity()
	{
		// Random.Range takes its bounds in either order, so the result is a value from -25 to -10.
		Physics2D.gravity = new Vector2(Physics2D.gravity.x, Random.Range(-10f, -25f));
	}

	//#############################################################
	//called from the AnimatorFunction at the end of animation
	public void ActivateSpanners()
	{

		spanners.SetActive(true);
		moveMountains = true;
		
	}
	
}
