using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player3Script : MonoBehaviour {
	public float forceToBeApplied;

	private Animator anim;
	private Animator animShadow;
	
	public bool grounded;
	public Transform groundCheck;			// A position marking where to check if the player is grounded.
	public float groundedRadius =.2f;			// Radius of the overlap circle to determine if grounded
	public LayerMask  whatIsGround;			// A mask determining what is ground to the character

	public Sounds sounds;

	public void Start () {
		anim = (Animator)GameObject.Find("player3Renderer").GetComponent(typeof(Animator));
		animShadow = (Animator)GameObject.Find("player3Shadow").GetComponent(typeof(Animator));
		sounds = (Sounds)GameObject.Find("Sounds").GetComponent(typeof(Sounds));
	}
	
	// Update is called once per frame
	public void Update () {
		
		// The grounded flag is refreshed every frame, so Jump reads the state from the last
		// Update.
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundedRadius, whatIsGround);
	}//end -- function Update()
	
	/// <summary>
	/// Must be started as a coroutine. While airborne it does nothing, which blocks double jumps.
	/// </summary>
	public IEnumerator Jump () {
		
		if(grounded){

			sounds.PlayJumpSound();

			rigidbody2D.AddForce(new Vector2(0, forceToBeApplied));
			
			anim.SetBool("jumped", true);
			animShadow.SetBool("jumped", true);
			
			// The jump animation is held for 0.75 seconds before the flag is cleared, whatever the
			// real time in the air.
			yield return new WaitForSeconds(0.75f);
			
			anim.SetBool("jumped", false);
			animShadow.SetBool("jumped", false);
		}
	}//end -- function Jump()
}
