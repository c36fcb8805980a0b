/*
 * Removes its game object destroyTime seconds after it starts, one second by default.
 */
using UnityEngine;

[System.Serializable]
public class ParicleDestroyScript : MonoBehaviour {

	// Use this for initialization
	public float destroyTime = 1;
	
	public void Start () {
		Destroy (gameObject, destroyTime);
	}
}
