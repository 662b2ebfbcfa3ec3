// The start: does Unity's part for the game. It loads each scene by building its objects in code,
// runs frames through the stand-in in stubs/, and passes the keys, axes, clicks, touches and contacts
// typed on standard input, one command a line. An optional argument names the platform (Android).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

static class Program {
	/// <summary>
	/// Index of the scene built by the last Load; only Show reads it, for its header line.
	/// </summary>
	static int scene;

	/// <summary>
	/// Parses the optional platform, builds scene 0, then runs one command per input line until
	/// standard input ends or Quit sets Application.quitting. An exception thrown by a command is
	/// printed as "error: ..." and the next line is read.
	/// </summary>
	static void Main(string[] args) {
		if (args.Length > 0) {
			// Enum.Parse matches the enum member name, such as Android, and this runs before the
			// command loop's try, so an unknown name is not caught there.
			Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		}
		Load(0);
		string line;
		// quitting is tested before ReadLine, so input after a Quit is never read.
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try {
				if (words.Length > 0) {
					Command(words);
				}
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	static void Command(string[] words) {
		switch (words[0]) {
			case "frames":
				// A scene asked for with LoadLevel is built after the frame that asked for it, and
				// any remaining frames run in the new scene. Example: a click that calls LoadLevel
				// is followed by "frames 2"; the first frame ends by loading, and the second wakes
				// the new scene's behaviours. The loop also stops early once quitting is set.
				for (int i = 0; i < int.Parse(words[1]) && !Application.quitting; i++) {
					Engine.Frame();
					if (Application.levelToLoad >= 0) {
						Load(Application.levelToLoad);
					}
				}
				break;
			case "key":
				// The key reads as down during the next frame only.
				Input.PressKey(Enum.Parse<KeyCode>(words[1]));
				break;
			case "axis":
				// The invariant culture makes "0.5" parse the same whatever the machine's locale.
				Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				break;
			case "click":
				// The words after the message name become int arguments. For example, "click
				// mainmenu levelSelectBtn 1" sends levelSelectBtn with 1. The message goes to
				// every behaviour on the object, and a method with no parameters is called without
				// them.
				Engine.Send(Find(words[1]), words[2], words.Skip(3).Select(w => (object)int.Parse(w)).ToArray());
				break;
			case "press":
				// If the object has no IPointerDownHandler, GetComponent gives null and the call
				// throws; Main prints that as an error.
				Find(words[1]).GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
				break;
			case "release":
				Find(words[1]).GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
				break;
			case "collide":
				// The optional fourth word is the contact speed, 0 if left out; it becomes
				// relativeVelocity along z.
				float speed = words.Length > 3 ? float.Parse(words[3], CultureInfo.InvariantCulture) : 0;
				Contact(words, "OnCollisionEnter", (a, b) => new Collision { gameObject = b, relativeVelocity = new Vector3(0, 0, speed) });
				break;
			case "enter":
			case "exit":
				// Trigger messages carry the other object's Collider. One is added to that object
				// on first use, and it stays on the object afterwards.
				Contact(words, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", (a, b) => b.GetComponent<Collider>() ?? b.AddComponent<Collider>());
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	/// <summary>
	/// Finds an object by name among the active ones.
	/// </summary>
	static GameObject Find(string name) {
		// Takes the first match in creation order, skipping inactive and destroyed objects; the
		// exception becomes an "error:" line in Main.
		return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? throw new ArgumentException("no active object " + name);
	}

	/// <summary>
	/// Tells both sides of a contact, each about the other.
	/// </summary>
	static void Contact(string[] words, string message, Func<GameObject, GameObject, object> about) {
		// Both names are looked up before either message goes out, so an unknown name sends
		// nothing.
		GameObject a = Find(words[1]);
		GameObject b = Find(words[2]);
		// Each side gets a value built about the other. For "collide missile(Clone) heli1", the
		// missile hears about heli1 and then heli1 hears about the missile.
		Engine.Send(a, message, about(a, b));
		Engine.Send(b, message, about(b, a));
	}

	static void Show() {
		// PlayerPrefs.ints is a SortedDictionary, so prefs print ordered by key.
		Console.WriteLine("scene " + scene + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause + ", prefs " + string.Join(" ", PlayerPrefs.ints.Select(p => p.Key + "=" + p.Value)));
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy)) {
			Text text = o.GetComponent<Text>();
			// Behaviours that are switched off are listed by their type name after "off:".
			string[] off = o.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToArray();
			// Newlines in a Text are escaped so each object stays on one output line, which
			// line-based readers of this output rely on.
			Console.WriteLine("  " + o.name + " " + o.transform.position + " " + o.transform.eulerAngles
				+ (text != null ? " \"" + text.text.Replace("\n", "\\n") + "\"" : "")
				+ (off.Length > 0 ? " off: " + string.Join(" ", off) : ""));
		}
	}

	/// <summary>
	/// Destroys the old scene and builds scene N: 0 splash, 1 main menu, 2 level, 3 garage.
	/// </summary>
	static void Load(int index) {
		// Clear destroys every object and drops pending invokes. Resetting levelToLoad keeps the
		// frames loop from loading the same scene again.
		Engine.Clear();
		Application.levelToLoad = -1;
		scene = index;
		Console.WriteLine("scene " + index + " loaded");
		if (index == 0) {
			Make("splash").AddComponent<SplashScript>();
		} else if (index == 1) {
			mainmenu menu = Make("mainmenu").AddComponent<mainmenu>();
			// The dialogs are children of the menu object; only mainmenuDailog starts active.
			menu.mainmenuDailog = Make("mainmenuDailog", menu.gameObject);
			menu.selectionDailog = Make("selectionDailog", menu.gameObject, false);
			menu.quitDailog = Make("quitDailog", menu.gameObject, false);
			menu.loadingScreen = Make("loadingScreen", menu.gameObject, false);
			// Locks 1 to 8 sit under selectionDailog and start inactive.
			menu.levelLock = Enumerable.Range(1, 8).Select(i => Make("levelLock" + i, menu.selectionDailog, false)).ToArray();
			menu.btnClick = new AudioClip { name = "click" };
			menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
		} else if (index == 2) {
			Level();
		} else if (index == 3) {
			buttons garage = Make("garage").AddComponent<buttons>();
			// Three previews, of which only vehicle0 starts active.
			garage.cars = Enumerable.Range(0, 3).Select(i => Make("vehicle" + i, garage.gameObject, i == 0)).ToArray();
		}
	}

	static void Level() {
		// Every panel starts inactive, and the switch button's Animator starts disabled.
		gameManager game = Make("gameManager").AddComponent<gameManager>();
		game.OnStart = Make("startPanel", game.gameObject, false);
		game.HUD = Make("HUD", game.gameObject, false);
		game.pauseDailog = Make("pauseDailog", game.gameObject, false);
		game.gameOverDailog = Make("gameOverDailog", game.gameObject, false);
		game.levelCompleteDailog = Make("levelCompleteDailog", game.gameObject, false);
		game.startMissionTxt = Make("startMissionTxt", game.OnStart).AddComponent<Text>();
		game.pauseMissionTxt = Make("pauseMissionTxt", game.pauseDailog).AddComponent<Text>();
		game.carsHitCountText = Make("carsHitCountText", game.HUD).AddComponent<Text>();
		game.helisHitCountText = Make("helisHitCountText", game.HUD).AddComponent<Text>();
		game.tanksHitCountText = Make("tanksHitCountText", game.HUD).AddComponent<Text>();
		game.ringsPassedCountText = Make("ringsPassedCountText", game.HUD).AddComponent<Text>();
		game.carSwitchBtnAnim = Make("switchButton", game.HUD).AddComponent<Animator>();
		game.carSwitchBtnAnim.enabled = false;
		// Each level root is built inactive; only the one the game activates takes part.
		game.levelObjects = Enumerable.Range(1, 8).Select(LevelObjects).ToArray();
		// All three cars start inactive.
		game.flying_cars = Enumerable.Range(0, 3).Select(i => Car(i, game)).ToArray();
		// Six touch buttons, each named by its direction, so "press up" finds the up button.
		foreach (string button in new[] { "up", "down", "left", "right", "accel", "brake" }) {
			Make(button).AddComponent<buttonsStateCheck>();
		}
		Make("ground").AddComponent<groundtrigger>();
	}

	/// <summary>
	/// One level's objects: a ring with its trigger child, the park spot and four targets.
	/// </summary>
	static GameObject LevelObjects(int number) {
		// The children are active themselves but inactive in the hierarchy until this root is
		// activated.
		GameObject level = Make("level" + number, null, false);
		// The ring trigger is a child of the ring, so destroying the ring removes both.
		Make("ringPass", Make("ring", level), true, "ringPass");
		Make("park", level, true, "park");
		Make("heli1", level, true, "heli").AddComponent<targetDestroy>();
		Make("heli2", level, true, "heli").AddComponent<targetDestroy>();
		Make("tank", level, true, "tank").AddComponent<targetDestroy>();
		Make("enemycar", level, true, "car").AddComponent<targetDestroy>();
		return level;
	}

	/// <summary>
	/// A playable car, inactive until gameManager picks it, with every part FlyingCarControls uses.
	/// </summary>
	static GameObject Car(int index, gameManager game) {
		GameObject car = Make("playercar" + index, null, false, "playercar");
		car.AddComponent<Rigidbody>();
		car.AddComponent<RCCCarControllerV2>();
		FlyingCarControls controls = car.AddComponent<FlyingCarControls>();
		controls.carFlyScript = car.AddComponent<moveairplanenosoftrotate>();
		// A disabled behaviour still gets Awake, but its Start waits until it is enabled.
		controls.carFlyScript.enabled = false;
		controls.anim = car.AddComponent<Animation>();
		controls.gameSounds = car.AddComponent<AudioSource>();
		controls.weaponController = Make("weapon", car).AddComponent<WeaponController>();
		// The Bullet tag is what targetDestroy checks for on a contact.
		controls.weaponController.missilePrefab = Prefab("missile", "Bullet");
		// Components added to the prefab are copied onto each clone that Instantiate makes.
		controls.weaponController.missilePrefab.AddComponent<Rigidbody>();
		controls.weaponController.missilePrefab.AddComponent<missileThrow>();
		controls.cameraCar = Make("carCamera", car);
		controls.cameraCarFly = Make("flyCamera", car, false);
		controls.cameraCarFly.AddComponent<SmoothFollow>();
		controls.normalCarUI = Make("carUI", car);
		controls.flyingCarUI = Make("flyUI", car, false);
		controls.carNormalCol = Make("normalCollider", car);
		controls.carFlyCol = Make("flyCollider", car, false);
		controls.CarWheelColliders = Make("wheelColliders", car);
		controls.audioFlyingCar = Make("flyAudio", car, false);
		controls.gameOverDailog = game.gameOverDailog;
		controls.bonusClip = new AudioClip { name = "bonus" };
		controls.crashClip = new AudioClip { name = "crash" };
		controls.carCenterPoint = Make("centre", car);
		controls.carexplosion = Prefab("explosion", "Untagged");
		controls.carstartExplosion = Prefab("startExplosion", "Untagged");
		return car;
	}

	/// <summary>
	/// The parent is assigned while the object is still at the origin, and the setter keeps world
	/// position, so the child starts at its parent's origin in world terms. SetActive comes last.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject made = new GameObject(name) { tag = tag };
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// An object kept out of the scene until cloned.
	/// </summary>
	static GameObject Prefab(string name, string tag) {
		// The object is removed from Engine.objects without being destroyed. It gets no messages
		// and Find cannot see it, but it still counts as alive, so it can be cloned.
		GameObject prefab = Make(name, null, true, tag);
		Engine.objects.Remove(prefab);
		return prefab;
	}
}
