/*
 * Runs the built example as a separate process for each test, feeds it a script of commands, and
 * checks the text it prints. Run turns "; "-separated commands into input lines. Shows cuts out
 * each show block, and Vector and Text read one object's position, angles or label from a block.
 * InOrder checks that messages appear in sequence. The string constants are command prefixes that
 * bring the game to a known state, and later prefixes build on earlier ones.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test starts the example, as a player does, types its commands and reads what it prints.
/// </summary>
public class GameTests {
	/// <summary>
	/// After 100 frames the splash is still up, the 101st loads the menu, and the 102nd wakes and
	/// starts it.
	/// </summary>
	const string Menu = "frames 102; ";
	/// <summary>
	/// The first of the two frames ends with the scene change, and the second wakes the new scene.
	/// </summary>
	const string Garage = Menu + "click mainmenu grage; frames 2; ";
	const string Hud = Menu + "click mainmenu levelSelectBtn 1; frames 2; click gameManager gameStart; frames 1; ";
	/// <summary>
	/// The level uses playercar0 unless the garage saved another vehicle.
	/// </summary>
	const string Flying = Hud + "click playercar0 carSwitch; frames 2; ";
	/// <summary>
	/// Each LeftShift frame launches one missile. Hitting heli1 destroys the first clone with it,
	/// so the next "missile(Clone)" finds the second clone.
	/// </summary>
	const string HelisDown = Hud + "key LeftShift; frames 1; collide missile(Clone) heli1; key LeftShift; frames 1; collide missile(Clone) heli2; ";

	/// <summary>
	/// Closing standard input makes the example's ReadLine return null, which ends the program.
	/// </summary>
	static string Run(string commands, string platform = null) {
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
		if (platform != null) {
			start.ArgumentList.Add(platform);
		}
		using Process game = Process.Start(start);
		game.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
		game.StandardInput.Close();
		// All output is read before WaitForExit, so the child is not blocked writing to a full
		// pipe.
		string output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}

	/// <summary>
	/// What each show printed: its header and the active objects' lines.
	/// </summary>
	static string[] Shows(string output) {
		// A block is the header line plus the following lines that start with two spaces.
		return Regex.Matches(output, @"scene \d, timeScale.*\n(  .*\n)*").Select(m => m.Value).ToArray();
	}

	/// <summary>
	/// The position (0) or angles (1) of an object in a show.
	/// </summary>
	static float[] Vector(string show, string name, int which) {
		string line = show.Split('\n').First(l => l.StartsWith("  " + name + " "));
		// The name is skipped first so parentheses in names like missile(Clone) are not counted.
		// For example, "  playercar0 (0.00, 0.00, 5.00) (20.00, 0.00, 0.00)" with which 1 gives
		// [20, 0, 0].
		return Regex.Matches(line.Substring(name.Length + 2), @"\(([^)]*)\)")[which].Groups[1].Value.Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
	}

	static string Text(string show, string name) {
		// Gives an empty string when the object has no quoted text.
		return Regex.Match(show, "  " + name + " .* \"(.*)\"").Groups[1].Value;
	}

	static void InOrder(string output, params string[] parts) {
		int at = 0;
		foreach (string part in parts) {
			// Each search starts where the previous part was found, so a part that appears only
			// before an earlier one fails.
			at = output.IndexOf(part, at, StringComparison.Ordinal);
			Assert.True(at >= 0, "missing, or out of order: " + part);
		}
	}

	[Fact]
	public void SplashLoadsTheMainMenuAfterTwoSeconds() {
		string[] shows = Shows(Run("frames 100; show; frames 1; show"));
		Assert.StartsWith("scene 0,", shows[0]);
		Assert.StartsWith("scene 1,", shows[1]);
	}

	[Fact]
	public void MainMenuLocksEveryLevelPastTheNextOneToPlay() {
		string fresh = Shows(Run(Menu + "click mainmenu play; show"))[0];
		Assert.DoesNotContain("  levelLock1 ", fresh);
		Assert.Contains("  levelLock2 ", fresh);
		string show = Shows(Run(HelisDown + "enter playercar0 park; frames 1; click gameManager mainmenuShow; frames 2; click mainmenu play; show"))[0];
		Assert.DoesNotContain("  levelLock2 ", show);
		Assert.Contains("  levelLock3 ", show);
		Assert.Contains("  levelLock8 ", show);
	}

	[Fact]
	public void MenuDialogsOpenAndCloseAndYesQuitEndsTheRun() {
		// Play opens the selection, closeBtn returns to the menu, and Escape toggles the quit
		// dialog twice. A third Escape opens it again, noQuit closes it, and yesQuit quits.
		string output = Run(Menu + "click mainmenu play; show; click mainmenu closeBtn; show; key Escape; frames 1; show; key Escape; frames 1; show; key Escape; frames 1; click mainmenu noQuit; show; click mainmenu yesQuit; show");
		string[] shows = Shows(output);
		Assert.Equal(5, shows.Length);
		string[] dialogs = { "selectionDailog", "mainmenuDailog", "quitDailog", "mainmenuDailog", "mainmenuDailog" };
		for (int i = 0; i < 5; i++) {
			// Exactly one of the three dialogs is active in each show.
			Assert.Single(new[] { "selectionDailog", "mainmenuDailog", "quitDailog" }, d => shows[i].Contains("  " + d + " "));
			Assert.Contains("  " + dialogs[i] + " ", shows[i]);
		}
		Assert.Contains("Application.Quit", output);
	}

	[Fact]
	public void UnlockedLevelLoadsTheLevelSceneAndALockedOneIsRefused() {
		InOrder(Run(Menu + "click mainmenu levelSelectBtn 1; frames 2"), "scene 2 loaded", "level num main:1");
		// On fresh prefs level 2 is locked, so neither the loading screen nor the scene load
		// appears.
		string refused = Run(Menu + "click mainmenu levelSelectBtn 2; frames 2; show");
		Assert.DoesNotContain("scene 2 loaded", refused);
		Assert.DoesNotContain("  loadingScreen ", refused);
	}

	[Fact]
	public void MoreGamesOpensTheStorePage() {
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Run(Menu + "click mainmenu more"));
	}

	[Fact]
	public void GarageSavesTheSelectedVehicleAndGoesBack() {
		string[] shows = Shows(Run(Garage + "click garage rightButton; show; click garage click_on_select; click garage back; frames 1; show"));
		Assert.Contains("  vehicle1 ", shows[0]);
		Assert.DoesNotContain("  vehicle0 ", shows[0]);
		Assert.StartsWith("scene 1,", shows[1]);
		Assert.Contains("selectedvehicle=1", shows[1]);
	}

	[Fact]
	public void GaragePreviewsWrapAtBothEnds() {
		// Left from vehicle0 wraps to vehicle2, and right from vehicle2 wraps back to vehicle0.
		string[] shows = Shows(Run(Garage + "click garage leftButton; show; click garage rightButton; show"));
		Assert.Contains("  vehicle2 ", shows[0]);
		Assert.Contains("  vehicle0 ", shows[1]);
		Assert.All(shows, s => Assert.Equal(1, Regex.Matches(s, "  vehicle").Count));
	}

	[Fact]
	public void LevelStartsWithTheSavedVehicleAndItsMission() {
		// The choice saved in the garage carries into the level because PlayerPrefs live for the
		// whole run.
		string[] shows = Shows(Run(Garage + "click garage leftButton; click garage click_on_select; click garage back; frames 2; click mainmenu levelSelectBtn 1; frames 2; show; click gameManager gameStart; frames 1; show"));
		Assert.Contains("  playercar2 ", shows[0]);
		Assert.DoesNotContain("  playercar0 ", shows[0]);
		Assert.Contains("  level1 ", shows[0]);
		Assert.Equal("Park your car at indicated place,Destroy 2 Helis", Text(shows[0], "startMissionTxt"));
		Assert.DoesNotContain("  HUD ", shows[0]);
		Assert.Equal("0/2", Text(shows[1], "helisHitCountText"));
		Assert.DoesNotContain("  startPanel ", shows[1]);
	}

	[Fact]
	public void PauseFreezesTheGameAndResumeReturns() {
		string[] shows = Shows(Run(Hud + "click gameManager pause; frames 1; show; click gameManager resume; frames 1; show; key Escape; frames 1; show"));
		Assert.StartsWith("scene 2, timeScale 0, audio paused True", shows[0]);
		Assert.Equal("Park your car at indicated place,Destroy 2 Helis", Text(shows[0], "pauseMissionTxt"));
		Assert.StartsWith("scene 2, timeScale 1, audio paused False", shows[1]);
		Assert.Contains("  HUD ", shows[1]);
		Assert.StartsWith("scene 2, timeScale 0, audio paused True", shows[2]);
		Assert.Contains("  pauseDailog ", shows[2]);
	}

	[Fact]
	public void DialogsRestartGoToTheNextLevelAndTheMainMenu() {
		InOrder(Run(Hud + "click gameManager restart; frames 2; click gameManager next; frames 2; click gameManager mainmenuShow; frames 1"),
			"scene 2 loaded", "level num main:1", "level num:2", "scene 2 loaded", "level num main:2", "scene 1 loaded");
		// Eight nexts from level 1 pass level 8, and the last one goes back to the menu.
		string last = Run(Hud + string.Concat(Enumerable.Repeat("click gameManager next; frames 2; ", 8)));
		InOrder(last, "level num main:8", "scene 1 loaded");
		Assert.DoesNotContain("Exception", last);
	}

	[Fact]
	public void SwitchSwapsDrivingAndFlying() {
		string output = Run(Hud + "click playercar0 carSwitch; frames 1; show; key LeftControl; frames 1; show");
		string[] shows = Shows(output);
		foreach (string part in new[] { "flyUI", "flyCollider", "flyCamera", "flyAudio" }) {
			Assert.Contains("  " + part + " ", shows[0]);
			Assert.DoesNotContain("  " + part + " ", shows[1]);
		}
		foreach (string part in new[] { "carUI", "normalCollider", "carCamera", "wheelColliders", "allAudioSources" }) {
			Assert.DoesNotContain("  " + part + " ", shows[0]);
			Assert.Contains("  " + part + " ", shows[1]);
		}
		Assert.Contains("off: RCCCarControllerV2\n", shows[0]);
		Assert.Contains("off: moveairplanenosoftrotate\n", shows[1]);
		// The switch button's Animator, disabled when the level is built, is still off after
		// switching.
		Assert.Contains("  switchButton (0.00, 0.00, 0.00) (0.00, 0.00, 0.00) off: Animator", shows[0]);
		InOrder(output, "Animation.Play flying", "Animation.Play normal");
	}

	[Fact]
	public void KeyboardAxesPitchTurnAndBankInFlight() {
		string[] shows = Shows(Run(Flying + "axis Vertical 1; frames 10; show; axis Vertical 0; axis Horizontal 1; frames 10; show"));
		// Vertical held at 1 for 10 frames pitches to 20 degrees, that is 2 degrees a frame.
		Assert.Equal(20, Vector(shows[0], "playercar0", 1)[0], 1);
		Assert.True(Vector(shows[0], "playercar0", 0)[2] > 5);
		float[] turned = Vector(shows[1], "playercar0", 1);
		Assert.True(turned[1] > 10 && turned[1] < 90);
		// Roll above 270 degrees is a bank to negative z angles.
		Assert.True(turned[2] > 270);
	}

	[Fact]
	public void OnTheGroundTriggerThePitchInputIsIgnored() {
		string[] shows = Shows(Run(Flying + "enter playercar0 ground; axis Vertical 1; frames 10; show; exit playercar0 ground; frames 10; show"));
		Assert.Equal(0, Vector(shows[0], "playercar0", 1)[0], 1);
		Assert.Equal(20, Vector(shows[1], "playercar0", 1)[0], 1);
	}

	[Fact]
	public void TouchButtonsSteerTheFlightOnAndroid() {
		string[] shows = Shows(Run(Flying + "press up; frames 20; show; frames 10; show; release up; frames 1; show", "Android"));
		float pitch = Vector(shows[1], "playercar0", 1)[0];
		Assert.True(Vector(shows[0], "playercar0", 1)[0] > 5);
		// The frame after release moves pitch 1 degree below the held value.
		Assert.Equal(pitch - 1, Vector(shows[2], "playercar0", 1)[0], 1);
	}

	[Fact]
	public void TouchRampStopsAtSevenTenthsBothWays() {
		string[] up = Shows(Run(Flying + "press up; frames 20; show; frames 10; show", "Android"));
		// Once the ramp reaches 0.7, ten frames add 0.7 × 2 × 10 = 14 degrees.
		Assert.Equal(14, Vector(up[1], "playercar0", 1)[0] - Vector(up[0], "playercar0", 1)[0], 1);
		string[] down = Shows(Run(Flying + "press down; frames 20; show; frames 10; show", "Android"));
		Assert.Equal(-14, Vector(down[1], "playercar0", 1)[0] - Vector(down[0], "playercar0", 1)[0], 1);
	}

	[Fact]
	public void FlyingCameraTrailsTheCar() {
		string show = Shows(Run(Flying + "frames 50; show"))[0];
		float[] car = Vector(show, "playercar0", 0);
		float[] camera = Vector(show, "flyCamera", 0);
		Assert.True(car[2] > 20);
		// The camera sits 10 units behind the car on z and above it.
		Assert.Equal(car[2] - 10, camera[2], 1);
		Assert.True(camera[1] > car[1]);
	}

	[Fact]
	public void MissilesLaunchAndSpeedUpAlongZ() {
		string output = Run(Hud + "key LeftShift; frames 1; click playercar0 ShootMissile; frames 10; show; frames 10; show");
		string[] shows = Shows(output);
		Assert.Contains("leftShift pressed", output);
		// One missile comes from LeftShift and one from the ShootMissile click.
		Assert.Equal(2, Regex.Matches(shows[1], "  missile\\(Clone\\) ").Count);
		float first = Vector(shows[0], "missile(Clone)", 0)[2];
		float second = Vector(shows[1], "missile(Clone)", 0)[2];
		// The z distance covered in the second 10 frames exceeds the first, so the missile speeds
		// up.
		Assert.True(second - first > first && first > 0);
	}

	[Fact]
	public void MissileHitsDestroyTargetsAndRaiseTheirCounts() {
		// The missile is named first or second; both sides get the message, so order does not
		// matter. Counts read hits over the number required, which is 2 helis and no tanks or cars
		// in level 1.
		string show = Shows(Run(Hud + "key LeftShift; frames 1; collide missile(Clone) heli1; key LeftShift; frames 1; collide tank missile(Clone); key LeftShift; frames 1; collide enemycar missile(Clone); frames 1; show"))[0];
		Assert.Equal("1/2", Text(show, "helisHitCountText"));
		Assert.Equal("1/0", Text(show, "tanksHitCountText"));
		Assert.Equal("1/0", Text(show, "carsHitCountText"));
		foreach (string gone in new[] { "heli1", "tank", "enemycar", "missile(Clone)" }) {
			Assert.DoesNotContain("  " + gone + " ", show);
		}
		Assert.Contains("  heli2 ", show);
	}

	[Fact]
	public void ContactsThatAreNotHitsCountNothingAndMissilesDoNotCrashTheCar() {
		// The car is not tagged Bullet, so the tank stays. A missile hitting the car prints no
		// crash, and 150 frames later the game still runs.
		string output = Run(Hud + "collide tank playercar0; key LeftShift; frames 1; collide playercar0 missile(Clone) 5; frames 150; show");
		string show = Shows(output)[0];
		Assert.Contains("  tank ", show);
		Assert.Equal("0/0", Text(show, "tanksHitCountText"));
		Assert.StartsWith("scene 2, timeScale 1", show);
		Assert.DoesNotContain("collide to", output);
	}

	[Fact]
	public void PassingARingCountsItAndRemovesIt() {
		string output = Run(Hud + "enter playercar0 ringPass; frames 1; show");
		string show = Shows(output)[0];
		InOrder(output, "rings passed:1", "PlayOneShot bonus");
		Assert.Equal("1/0", Text(show, "ringsPassedCountText"));
		Assert.DoesNotContain("  ring ", show);
		Assert.DoesNotContain("  ringPass ", show);
	}

	[Fact]
	public void ParkingWithEveryGoalMetCompletesTheLevel() {
		string show = Shows(Run(HelisDown + "enter playercar0 park; frames 1; show"))[0];
		Assert.StartsWith("scene 2, timeScale 0, audio paused True, prefs levelsCleared=1", show);
		Assert.Contains("  levelCompleteDailog ", show);
	}

	[Fact]
	public void ParkingWithAGoalUnmetOrWhileFlyingDoesNothing() {
		// One case leaves a heli standing, and the other parks while flying.
		string unmet = Run(Hud + "key LeftShift; frames 1; collide missile(Clone) heli1; enter playercar0 park; frames 1; show");
		string flying = Run(HelisDown + "click playercar0 carSwitch; frames 1; enter playercar0 park; frames 1; show");
		foreach (string output in new[] { unmet, flying }) {
			Assert.Contains("car parked", output);
			Assert.DoesNotContain("  levelCompleteDailog ", output);
			Assert.StartsWith("scene 2, timeScale 1", Shows(output)[0]);
		}
	}

	[Fact]
	public void CrashExplodesAndShowsGameOverAfterTwoSeconds() {
		// After 16 frames both explosions are out but game over is not shown; after 100 more
		// frames, two seconds at 0.02 s a frame, it is.
		string output = Run(Hud + "collide playercar0 heli1 5; frames 16; show; frames 100; show");
		string[] shows = Shows(output);
		InOrder(output, "collide to heli1 5", "PlayOneShot crash");
		Assert.Contains("  startExplosion(Clone) ", shows[0]);
		Assert.Contains("  explosion(Clone) ", shows[0]);
		Assert.DoesNotContain("  HUD ", shows[0]);
		Assert.DoesNotContain("  gameOverDailog ", shows[0]);
		Assert.StartsWith("scene 2, timeScale 0", shows[1]);
		Assert.Contains("  gameOverDailog ", shows[1]);
	}

	[Fact]
	public void FirstContactAfterLandingIsForgiven() {
		string output = Run(Flying + "key LeftControl; frames 1; collide playercar0 heli1 5; frames 1; collide playercar0 heli2 5; frames 1");
		Assert.DoesNotContain("collide to heli1", output);
		Assert.Contains("collide to heli2 5", output);
	}

	[Fact]
	public void RestartOrTheMainMenuAfterACrashClearsGameOver() {
		// Restart here returns to the splash with timeScale back at 1. The Flying script after it
		// then steers normally again.
		string[] shows = Shows(Run(Hud + "collide playercar0 heli1 5; frames 110; click playercar0 Restart; frames 1; show; " + Flying + "axis Vertical 1; frames 10; show"));
		Assert.StartsWith("scene 0, timeScale 1", shows[0]);
		Assert.DoesNotContain("  gameOverDailog ", shows[0]);
		Assert.Equal(20, Vector(shows[1], "playercar0", 1)[0], 1);
		// mainmenuShow goes straight to the menu, so the 102 splash frames are cut from the Flying
		// script.
		string menu = Shows(Run(Hud + "collide playercar0 heli1 5; frames 110; click gameManager mainmenuShow; frames 2; " + Flying.Substring(Menu.Length) + "axis Vertical 1; frames 10; show"))[0];
		Assert.Equal(20, Vector(menu, "playercar0", 1)[0], 1);
	}
}
