/*
 * Switches a car between driving and flying, fires its weapon, and handles crashes, ring pickups
 * and parking. Update reads the Left Control key or the static isSwitchCar flag, which carSwitch
 * sets from the UI. It then swaps UI panels, colliders, cameras, gravity, audio and the driving
 * and flying controller scripts as one set. Collisions write the shared static game-over flag on
 * moveairplanenosoftrotate and set gameManager.menu. Ring and parking triggers update or read
 * gameManager's static mission counters. isStateChange lets the first contact after landing pass
 * without ending the game.
 */
using UnityEngine;

public class FlyingCarControls : MonoBehaviour {
	public Animation anim;
	bool isflying = false;
	Rigidbody rigidbody;
	private float force=0.05f;
	/// <summary>
	/// Static so a UI button and gameManager can see a pending switch request; each toggle branch
	/// clears it, so one request produces one switch.
	/// </summary>
	public static bool isSwitchCar = false;
	RCCCarControllerV2 RCarController;

	Vector3 currentLocation;
	Vector3 newFlyLocation;

	public Transform carBody;
	public Transform lPointPos;
	public Transform rPointPos;
	public Transform uPointPos;
	public Transform dPointPos;

	public moveairplanenosoftrotate carFlyScript;
	public GameObject cameraCarFly;
	public GameObject cameraCar;

	public GameObject CarWheelColliders;
	bool isFlyPos=false;

	public GameObject normalCarUI;
	public GameObject flyingCarUI;
	public GameObject carNormalCol;
	public GameObject carFlyCol;
	public GameObject gameOverDailog;
	/// <summary>
	/// Set when leaving flight so that OnCollisionEnter ignores the next contact once.
	/// </summary>
	bool isStateChange=false;

	public WeaponController weaponController;
	public GameObject audioFlyingCar;

	public AudioSource  gameSounds;

	public AudioClip bonusClip;
	public AudioClip crashClip;
	public GameObject carCenterPoint;
	public GameObject carexplosion;
	public GameObject carstartExplosion;

	// Use this for initialization
	void Start () {
		rigidbody = GetComponent<Rigidbody>();
		RCarController = GetComponent<RCCCarControllerV2>();
	}
	// Update is called once per frame
	void Update () {
//		Keyboard keys starts
		if(Input.GetKeyDown(KeyCode.LeftShift)){
			weaponController.LaunchWeapon();
			print("leftShift pressed");
		}

		// Runs in the frame the key goes down, or in any frame while isSwitchCar is set.
		if(Input.GetKeyDown(KeyCode.LeftControl) || isSwitchCar)
		{
			currentLocation=transform.position;
			newFlyLocation=new Vector3(currentLocation.x,currentLocation.y+1,currentLocation.z);
			print(anim.name);
			if(!isflying)
			{
				isSwitchCar=false;
				flyingCarUI.SetActive(true);
				normalCarUI.SetActive(false);
				carNormalCol.SetActive(false);
				carFlyCol.SetActive(true);
				// Gravity stays off while flying and is restored in the landing branch.
				rigidbody.useGravity=false;
				anim.Play("flying");
				isflying=true;
				RCarController.allAudioSources.SetActive(false);
				// The driving controller is disabled here and the flying script enabled below; the
				// landing branch reverses both, so only one of them is enabled at a time.
				RCarController.enabled=false;
				isFlyPos=true;
				cameraCarFly.SetActive(true);
				cameraCar.SetActive(false);
				CarWheelColliders.SetActive(false);
				carFlyScript.enabled=true;
				audioFlyingCar.SetActive(true);

			}
			else
			{
				// Arms the one-time collision exemption for touching down.
				isStateChange=true;
				isSwitchCar=false;
				flyingCarUI.SetActive(false);
				normalCarUI.SetActive(true);
				carNormalCol.SetActive(true);
				carFlyCol.SetActive(false);
				// Releases all rigidbody position and rotation constraints before driving resumes.
				rigidbody.constraints=RigidbodyConstraints.None;
				anim.Play("normal");
				isflying=false;

				CarWheelColliders.SetActive(true);
				cameraCarFly.SetActive(false);
				cameraCar.SetActive(true);
				carFlyScript.enabled=false;
				rigidbody.useGravity=true;
				RCarController.allAudioSources.SetActive(true);
				RCarController.enabled=true;
				audioFlyingCar.SetActive(false);

			}
			print("control pressed");
		}
//		Keyboard keys ends		
	}
	void moveToFlyPos(){
		if(isflying)
		{
			if(Vector3.Distance(currentLocation, newFlyLocation)>0.1f){

				transform.position=Vector3.MoveTowards(currentLocation,newFlyLocation,Time.deltaTime*400);
				print("moving up");
			}
			else
			{
				carFlyScript.enabled=true;
				isFlyPos=false;
			}

		}
	}
	/// <summary>
	/// Rises at 3 units per second until one unit above the position saved at the last toggle, then
	/// moves forward instead.
	/// </summary>
	void fixedMoveUp(){
		if(transform.position.y<currentLocation.y+1){
			transform.Translate(Vector3.up*Time.deltaTime*3);	
		}
		else
		{
			moveForward();
		}
	}
	void moveForward(){
		transform.Translate(Vector3.forward*Time.deltaTime*3);
	}
	void moveLeft(){
		print("moving left");
		transform.Translate(Vector3.left*Time.deltaTime*3);
		float back= Mathf.Lerp(transform.position.z,-2,Time.deltaTime);
		transform.Rotate(new Vector3(transform.rotation.x,transform.rotation.y,back));
	}
	void moveRight(){
		transform.Translate(Vector3.right*Time.deltaTime*3);
		transform.Rotate(new Vector3(transform.rotation.x,transform.rotation.y,2));
	}
	void moveUp(){
		transform.Translate(Vector3.up*Time.deltaTime*3);
		transform.Rotate(new Vector3(2,transform.rotation.y,transform.rotation.z));
	}
	void moveDown(){
		transform.Translate(Vector3.down*Time.deltaTime*3);
		transform.Rotate(new Vector3(-2,transform.rotation.y,transform.rotation.z));
	}
	void OnCollisionEnter(Collision col) {
		// Any contact with nonzero relative speed ends the game once, except bullet hits and the one
		// contact right after landing.
		if (col.relativeVelocity.magnitude > 0 && !isStateChange && col.gameObject.tag!="Bullet" && moveairplanenosoftrotate.gameover==0)
		{
			print ("collide to "+ col.gameObject.name + " "  + col.relativeVelocity.magnitude );
			moveairplanenosoftrotate.gameover=1;
			gameManager.menu=gameManager.MenuOptions.gameover;
			normalCarUI.SetActive(false);
			flyingCarUI.SetActive(false);
			gameSounds.PlayOneShot(crashClip);
			// Both explosions are parented to carCenterPoint so they follow the wreck.
			GameObject explosion=Instantiate(carstartExplosion);
			explosion.transform.position=carCenterPoint.transform.position;
			explosion.transform.parent=carCenterPoint.transform;
			rigidbody.useGravity=true;
			carFlyScript.enabled=false;
			// The second explosion follows 0.3 seconds after the first, through startExplode2.
			Invoke("startExplode2",0.3f);
		}else{
			// Every contact that does not end the game clears isStateChange, so the landing
			// exemption covers one contact only.
			isStateChange=false;
		}
	}

	void startExplode2(){
		GameObject explosion=Instantiate(carexplosion);
		explosion.transform.position=carCenterPoint.transform.position;
		explosion.transform.parent=carCenterPoint.transform;

	}

	void OnTriggerEnter(Collider col) {
		// The ring's parent object is destroyed on the first pass, so the same ring cannot be
		// counted twice.
		if(col.gameObject.tag=="ringPass"){
			gameManager.ringsPassedCount++;
			print("rings passed:"+gameManager.ringsPassedCount);
			Destroy(col.gameObject.transform.parent.gameObject);
			gameSounds.PlayOneShot(bonusClip);

		}
		if(col.gameObject.tag=="park"){
			print("car parked");
			// Parking completes the level only on the ground and once every target is met; a
			// target of 0, such as 0 rings of 0, always passes.
			if(!isflying && gameManager.carsToDestroy<= gameManager.carsDestroyCount && gameManager.ringsToPassed<= gameManager.ringsPassedCount && gameManager.helisToDestroy<= gameManager.helisDestroyCount && gameManager.tanksToDestroy<=gameManager.tanksDestroyCount){
				gameManager.menu=gameManager.MenuOptions.levelComplete; 
			}
		}
	}
	/// <summary>
	/// Flips the request flag, so a second press before the next Update cancels the first.
	/// </summary>
	public void carSwitch(){
		isSwitchCar=!isSwitchCar;
	}
	/// <summary>
	/// Also restores time scale 1 and clears the shared game-over flag so that a crash can end the
	/// next run.
	/// </summary>
	public void Restart(){
		Application.LoadLevel(0); 
		Time.timeScale=1f;
		gameOverDailog.SetActive(false);
		moveairplanenosoftrotate.gameover=0;
	}
	public void ShootMissile(){
		weaponController.LaunchWeapon();
	}



}
