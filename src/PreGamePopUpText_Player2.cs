/*
 * Sets this object's TextMesh to the player 2 tap prompt when it starts.
 */
using UnityEngine;

[System.Serializable]
public class PreGamePopUpText_Player2 : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "Player 2 \n Tap here ";
	}
}
