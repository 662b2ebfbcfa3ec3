using UnityEngine;

public class SplashScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Waits 2 seconds before loading scene 1, the main menu.
		Invoke("LoadScene", 2);
	}
	void loadAd()
	{

	}
	void LoadScene( ){
		Application.LoadLevel (1);
	}
}
