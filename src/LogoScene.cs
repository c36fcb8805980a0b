using UnityEngine;

[System.Serializable]
public class LogoScene : MonoBehaviour {

	//######################################################################################

	void Start () {
		//run at 60 frames per second
		Application.targetFrameRate = 60;
		
		//show the logo for a while, then open the main menu
		Invoke("LoadMainMenu",3);
	}
	
	//######################################################################################
	
	public void LoadMainMenu()
	{
		// The scene name must match a scene in the build settings.
		Application.LoadLevel("acc_mainMenuScene");
	}
}
