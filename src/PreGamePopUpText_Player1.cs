/*
 * Sets this object's TextMesh to the player 1 tap prompt when it starts.
 */
using UnityEngine;

[System.Serializable]
public class PreGamePopUpText_Player1 : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "Player 1 \n Tap Here";
	}
}
