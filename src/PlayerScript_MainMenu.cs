using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerScript_MainMenu : MonoBehaviour {
	public float forceToBeApplied;

	// Use this for initialization
	private Animator anim;
	
	public bool grounded;
	public Transform groundCheck;			// A position marking where to check if the player is grounded.
	public float groundedRadius =.2f;			// Radius of the overlap circle to determine if grounded
	public LayerMask  whatIsGround;			// A mask determining what is ground to the character
	public void Start () {
		anim = (Animator)GameObject.Find("player1Renderer").GetComponent(typeof(Animator));
	}
	
	// Update is called once per frame
	public void Update () {
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundedRadius, whatIsGround);
	}//end -- function Update()

	/// <summary>
	/// Returns without jumping unless grounded, so repeated triggers in the air are ignored.
	/// </summary>
	public IEnumerator Jump () {

			if(grounded){
			
				rigidbody2D.AddForce(new Vector2(0, forceToBeApplied));

				anim.SetBool("jumped", true);

				yield return new WaitForSeconds(0.75f);

				anim.SetBool("jumped", false);
			}
	}//end -- function Jump()

	public void OnTriggerEnter2D (Collider2D other) {
		
		// Any trigger without the Enemy tag is ignored.
		if (other.gameObject.tag == "Enemy") {
			StartCoroutine (Jump());
		}
	}//end -- function OnTriggerEnter2D(other : Collider2D)
}
