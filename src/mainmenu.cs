/*
 * Runs the main menu: the main, level selection and quit dialogs, level locks based on saved
 * progress, and scene loads. The saved levelsCleared value in PlayerPrefs decides which lock
 * overlays Start shows and which levels levelSelectBtn accepts. The chosen level is stored in the
 * static levelSelected, which gameManager reads after scene 2 loads.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

public class mainmenu : MonoBehaviour {
	public GameObject mainmenuDailog;
	public GameObject selectionDailog;
	public GameObject quitDailog;
	public GameObject loadingScreen;
	public GameObject[] levelLock;
	public AudioClip btnClick;
	public AudioSource audioSource;
	/// <summary>
	/// Static so it outlives the scene load; the default of 8 holds only until a level button sets
	/// it.
	/// </summary>
	public static int levelSelected=8;

	void Start () {
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		// Locks every level past the next one to play; levelLock[0] is level 1, so with
		// levelsCleared at 2, levels 4 and later are locked.
		for (int i= PlayerPrefs.GetInt("levelsCleared",0)+1; i < levelLock.Length; i++) {
			levelLock[i].SetActive(true);
		}
		AdsManager.ShowBanner ();
		AdsManager.LoadAdmobInterstitial ();
		AdsManager.ShowAdmobInterstitial ();

	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape toggles between the quit dialog and the main dialog, closing level selection
			// either way.
			if(!quitDailog.activeInHierarchy){
				quitDailog.SetActive(true);
				selectionDailog.SetActive(false);
				mainmenuDailog.SetActive(false);
				if (Advertisement.IsReady()) {
					Advertisement.Show ();
				}
			}
			else{
				quitDailog.SetActive(false);
				selectionDailog.SetActive(false);
				mainmenuDailog.SetActive(true);}
		}
	}

	void showStartAppAd(){
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
	}
	public void play () {
		selectionDailog.SetActive (true);
		mainmenuDailog.SetActive (false);
		AdsManager.ShowHeyzapInterstitial ();
		audioSource.PlayOneShot (btnClick);
	}

	public void more () {
		audioSource.PlayOneShot (btnClick);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void closeBtn () {
		selectionDailog.SetActive (false);
		mainmenuDailog.SetActive (true);
		audioSource.PlayOneShot (btnClick);
	}
	public void levelSelectBtn (int levelNum ) {
		// Accepts only cleared levels or the next one; with levelsCleared at 2, levels 1 to 3
		// load.
		if (PlayerPrefs.GetInt ("levelsCleared", 0) + 1 >= levelNum) {
			loadingScreen.SetActive (true);
			levelSelected = levelNum;
			Application.LoadLevel (2);
			audioSource.PlayOneShot (btnClick);
		}

	}
	public void yesQuit () {
		Application.Quit();
		audioSource.PlayOneShot (btnClick);
	}
	public void noQuit () {
		quitDailog.SetActive (false);
		mainmenuDailog.SetActive (true);
		audioSource.PlayOneShot (btnClick);
	}
	public void grage () {
		Application.LoadLevel (3);
	}
}
