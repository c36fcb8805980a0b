using UnityEngine;

[System.Serializable]
public class PreGamePopUpText : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		((TextMesh)gameObject.GetComponent(typeof(TextMesh))).text = "tap on Screen to jump";
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
