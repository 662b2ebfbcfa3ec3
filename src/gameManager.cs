/*
 * Runs one mission level: it sets objectives from mainmenu.levelSelected, shows live counts and
 * switches UI panels according to a static menu state. Other scripts write the static counters and
 * menu; for example, FlyingCarControls sets gameover and levelComplete. OnGUI reads menu on each
 * GUI call and runs the matching panel method. Each panel method acts only while its panel is
 * inactive, so time scale, audio pause and ads are set once per state change, not on every call.
 * UI buttons call gameStart, pause, resume, restart, next and mainmenuShow to change state or load
 * scenes.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class gameManager : MonoBehaviour {

	/// <summary>
	/// Static so other scripts can change the screen; statics keep their value across scene loads,
	/// so Start resets it to onStart.
	/// </summary>
	public static MenuOptions menu;
	public GameObject OnStart;
	public GameObject HUD;
	public GameObject pauseDailog;
	public GameObject gameOverDailog;
	public GameObject levelCompleteDailog;
	public Text startMissionTxt;
	public Text pauseMissionTxt;

	/// <summary>
	/// Targets and counts are static so that hit scripts and FlyingCarControls can update and check
	/// them; Start zeroes all of them before the level sets its own targets.
	/// </summary>
	public static int carsToDestroy=2;
	public static int carsDestroyCount;

	public static int helisToDestroy=2;
	public static int ringsPassedCount;
	public static int ringsToPassed=2;

	public static int helisDestroyCount;

	public static int tanksToDestroy=2;
	public static int tanksDestroyCount;

	public Text carsHitCountText;
	public Text helisHitCountText;
	public Text tanksHitCountText;
	public Text ringsPassedCountText;
	public Animator carSwitchBtnAnim;
	/// <summary>
	/// Ensures the delayed game-over dialog is scheduled only once.
	/// </summary>
	bool isGameOverCalled=false;
	public GameObject[] levelObjects;
	public GameObject[] flying_cars;

	void Awake() {

				// Activates the saved vehicle; GetInt returns 0, the first car, when nothing has
				// been saved.
				flying_cars[PlayerPrefs.GetInt("selectedvehicle")].SetActive(true);

	}
	void Start() {
		AdsManager.CancelAdmobInterstitial();
		AdsManager.LoadAdmobInterstitial ();
		AdsManager.HideBanner ();
		AudioListener.pause=false;
		carsDestroyCount=0;
		ringsPassedCount=0;
		helisDestroyCount=0;
		tanksDestroyCount=0;
		carsToDestroy=0;
		helisToDestroy=0;
		tanksToDestroy=0;
		ringsToPassed=0;
		moveairplanenosoftrotate.gameover=0;
		Time.timeScale=1;
		carsDestroyCount=0;
		menu = MenuOptions.onStart;

		print("level num main:"+mainmenu.levelSelected);
		// levelSelected starts at 1, so level 1 activates levelObjects[0].
		levelObjects[mainmenu.levelSelected-1].SetActive(true);

		if(mainmenu.levelSelected==1){
			startMissionTxt.text="Park your car at indicated place,Destroy 2 Helis";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
			// Only level 1 turns on the switch-button animation, and Update turns it off after the
			// first switch request.
			carSwitchBtnAnim.enabled=true;
		}
		else if(mainmenu.levelSelected==2){
			startMissionTxt.text="Park your car at indicated place,Destroy 2 Helis";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		else if(mainmenu.levelSelected==3){
			startMissionTxt.text="Park your car at indicated place,Destroy 2 Helis";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		else if(mainmenu.levelSelected==4){
			startMissionTxt.text="Park your car at indicated place,Destroy 2 Helis";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		else if(mainmenu.levelSelected==5){
			startMissionTxt.text="Park your car at indicated place,Destroy 2 Helis";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		else if(mainmenu.levelSelected==6){
			startMissionTxt.text="Park your car at indicated place\nHint:Parking place is inside tunnel\nDestroy 2 Helis";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		else if(mainmenu.levelSelected==7){
			startMissionTxt.text="Destroy 2 helis Park your car at indicated place\nHint:Parking place is inside tunnel";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		else if(mainmenu.levelSelected==8){
			startMissionTxt.text="Destroy 2 Helis Park your car at indicated place\nHint:Parking place is inside tunnel";
			ringsToPassed=0;
			carsToDestroy=0;
			helisToDestroy=2;
			tanksToDestroy=0;
		}
		
		
	}
	void Update(){
		if(FlyingCarControls.isSwitchCar && carSwitchBtnAnim.enabled){
			carSwitchBtnAnim.enabled=false;
		}
		// Counts are redrawn each frame as done/target, for example 1/2 after one heli of two.
		pauseMissionTxt.text=startMissionTxt.text;
		ringsPassedCountText.text=ringsPassedCount +"/"+ ringsToPassed;
		carsHitCountText.text=carsDestroyCount +"/"+ carsToDestroy;
		helisHitCountText.text=helisDestroyCount +"/"+ helisToDestroy;
		tanksHitCountText.text=tanksDestroyCount +"/"+ tanksToDestroy;

		//jump one menu back
		if (Input.GetKeyDown( KeyCode.Escape) && menu==MenuOptions.hud)
		{
			if (menu!=MenuOptions.pause &&menu!=MenuOptions.levelComplete){
				menu = MenuOptions.pause;}
			else{
				menu = MenuOptions.hud;}
		}
	}
	//UI:
	void OnGUI()
	{
		// OnGUI can run several times per frame, which is why each panel method checks first
		// whether its panel is already active.
		switch (menu)
		{
			case MenuOptions.onStart:
				ShowStart();
				break;
			case MenuOptions.hud:
				ShowHUD();
				break;
			case MenuOptions.pause:
				PauseMenu();
				break;
			case MenuOptions.levelComplete:
				LevelComplete();
				break;
			case MenuOptions.gameover:
				GameOver();
				break;
				
		}
		
	}
	
	//UI - Startscreen
	void ShowStart()
	{
		if (!OnStart.activeSelf) {
			Time.timeScale = 1;
			OnStart.SetActive (true);
			HUD.SetActive (false);
			pauseDailog.SetActive (false);
			levelCompleteDailog.SetActive (false);
			gameOverDailog.SetActive (false);
		}
	}
	void ShowHUD()
	{
		if (!HUD.activeSelf) {
			Time.timeScale = 1;
			OnStart.SetActive (false);
			HUD.SetActive (true);
			pauseDailog.SetActive (false);
			levelCompleteDailog.SetActive (false);
			gameOverDailog.SetActive (false);
		}
	}
	//UI - Pause
	void PauseMenu()
	{
		if (!pauseDailog.activeSelf) {
			AdsManager.ShowBanner ();
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			}
			// Pausing stops time-scaled movement and mutes all audio; resume unmutes, and ShowHUD
			// restores time scale 1.
			AudioListener.pause = true;
			Time.timeScale = 0;

			OnStart.SetActive (false);
			HUD.SetActive (false);
			pauseDailog.SetActive (true);
			levelCompleteDailog.SetActive (false);
			gameOverDailog.SetActive (false);
		}
	}

	//UI - Game over
	void GameOver()
	{
		// The other panels hide at once, but the dialog appears two seconds later in
		// gameOverStart; Invoke uses scaled time, which still runs at 1 at this point.
		if (!gameOverDailog.activeSelf && !isGameOverCalled) {
			OnStart.SetActive(false);
			HUD.SetActive(false);
			pauseDailog.SetActive(false);
			levelCompleteDailog.SetActive(false);


			AdsManager.ShowBanner ();
			Invoke ("gameOverStart",2);
			isGameOverCalled=true;


		}
	}

	void LevelComplete()
	{
		if (!levelCompleteDailog.activeSelf) {
			AdsManager.ShowBanner ();
			if (Advertisement.IsReady ()) {
				Advertisement.Show();
			}
			// Saves progress only when this level is past the best one cleared, so replaying level
			// 2 after clearing 5 keeps 5.
			if(PlayerPrefs.GetInt("levelsCleared",0)<mainmenu.levelSelected){
						PlayerPrefs.SetInt("levelsCleared",mainmenu.levelSelected);
				}
			Time.timeScale=0;
			AudioListener.pause=true;
			OnStart.SetActive(false);
			HUD.SetActive(false);
			pauseDailog.SetActive(false);
			levelCompleteDailog.SetActive(true);
			gameOverDailog.SetActive(false);
		}
	}
	void gameOverStart(){	
		// Time freezes only once the game-over dialog is shown; a fresh interstitial is loaded
		// after one is shown.
		Time.timeScale=0;
		gameOverDailog.SetActive(true);
		AudioListener.pause=true;
		AdsManager.ShowAdmobInterstitial ();
		AdsManager.LoadAdmobInterstitial ();
	}
	//UI - StartGame
	public void gameStart()
	{
		menu = MenuOptions.hud;
	}
	public void restart()
	{
		menu=MenuOptions.onStart;
		Application.LoadLevel (2);
	}
	public void pause(){
		AdsManager.ShowAdmobInterstitial ();
		menu = MenuOptions.pause;
	}
	public void resume(){
		AdsManager.ShowAdmobInterstitial ();
		AdsManager.HideBanner ();
		AudioListener.pause=false;
		menu = MenuOptions.hud;
	}

	public void mainmenuShow(){
		Application.LoadLevel (1);
	}

	public void next (){
		// After the last level there is no next one, so it goes back to the main menu.
		if(mainmenu.levelSelected>=levelObjects.Length){
			mainmenuShow();
			return;
		}
		// levelSelected is static, so the incremented value survives the scene load, and Start
		// then sets up the next level's objectives.
		mainmenu.levelSelected=mainmenu.levelSelected+1;
		print("level num:"+mainmenu.levelSelected);
		menu = MenuOptions.hud;
		Application.LoadLevel(2);
	}

	/// <summary>
	/// Screen states that OnGUI maps one to one onto the panel methods.
	/// </summary>
	public enum MenuOptions
	{
		onStart = 0,
		hud = 1,
		pause=2,
		gameover=3,
		levelComplete=4
	}
}
