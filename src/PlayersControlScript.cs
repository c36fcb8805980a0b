/*
 * Lets up to three players jump by touch. Every frame, each touch is raycast from the main camera,
 * and a touch just beginning on a tap box starts that player's Jump coroutine, which acts only
 * while that player is grounded.
 */
using UnityEngine;

[System.Serializable]
public class PlayersControlScript : MonoBehaviour {
	public Player1Script player1Script;
	public Player2Script player2Script;
	public Player3Script player3Script;
	
	private RaycastHit rayCastHit;
	public void Awake () {
		player1Script = (Player1Script)GameObject.Find("Player1").GetComponent(typeof(Player1Script));
		player2Script = (Player2Script)GameObject.Find("Player2").GetComponent(typeof(Player2Script));
		player3Script = (Player3Script)GameObject.Find("Player3").GetComponent(typeof(Player3Script));
	}
	
	// Update is called once per frame
	public void Update () {
		for(int i = 0; i < Input.touchCount; i++){
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			// This uses 3D physics, so the tap boxes need 3D colliders, and only the Began phase
			// counts, so a held touch does not jump again.
			if (Physics.Raycast(ray, out rayCastHit)) {
				
				if(rayCastHit.transform.name == "TapDetectionBox1")
					if(Input.GetTouch(i).phase == TouchPhase.Began)
						StartCoroutine(player1Script.Jump());
				if(rayCastHit.transform.name == "TapDetectionBox2")
					if(Input.GetTouch(i).phase == TouchPhase.Began)
						StartCoroutine(player2Script.Jump());
				if(rayCastHit.transform.name == "TapDetectionBox3")
					if(Input.GetTouch(i).phase == TouchPhase.Began)
						StartCoroutine(player3Script.Jump());
			}//end if	
		}//end for
	}//end -- function Update()
}//end -- class PlayersControlScript
