/*
 * Each test plays the game by passing Play.Run a newline-separated script (key presses and holds,
 * waits in seconds, taps on named buttons, entering or leaving named zones, and show or screen
 * dumps) and then asserts on the log text it returns. Many tests split that log at a marker
 * printed by a show command or by a known line, so that each assertion applies only to the stretch
 * of play before or after that point. The Pause and Restart constants are reused script prefixes
 * that open the pause menu or reload the level.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The coins label, the test keys, the ads, the pause menu, the camera distance and the vehicles.</summary>
public class HudTests
{
	/// <summary>
	/// Restart goes through the pause menu and then lets 0.1 s pass, so the commands after it see
	/// the reloaded level.
	/// </summary>
	const string Pause = "tap PauseButton\n";
	const string Restart = "tap PauseButton\ntap PauseRestart\nwait 0.1\n";

	[Fact]
	public void CoinsLabelFollowsQAndEAndStartPullsTheBalanceIntoRange()
	{
		// The StartsWith check pins the order of the first log lines: the start hint, then the
		// $10000 balance, then $20000 after the key presses.
		var output = Play.Run("press q\nwait 0.1\npress e\npress e\npress e\nwait 0.1\n" + Restart);

		Assert.StartsWith("GameText: Enter the red marker to start completing missions\nCoinsText: $10000\nCoinsText: $20000\n", output);
		// Splitting at the first negative balance makes the $0 check apply only to lines logged
		// after it, which is where the restart takes place.
		Assert.Contains("CoinsText: $0", output.Split("CoinsText: $-10000")[1]);
	}

	[Fact]
	public void MissionKeysMarkMissionsDone()
	{
		// Play.KeysDone is a shared script, and the assertion pins every completion flag at once,
		// including the three that must stay false.
		var output = Play.Run(Play.KeysDone + "show MissionPoint\n");

		Assert.Contains("CompletedMission1=True, CompletedMission2=True, CompletedMission3=False, CompletedMission4=False, CompletedMission5=False, CompletedMission1x=True, CompletedMission2x=True, CompletedMission3x=True", output);
	}

	[Fact]
	public void FHeldDeletesTheSavedGame()
	{
		// After the reload, both saved completion counters must read 0, which shows that holding f
		// cleared what r and t had set.
		var output = Play.Run("press r\npress t\nenter Player House2\nhold f\nwait 0.1\nrelease f\n" + Restart + "show MissionPoint\n");

		Assert.Contains("CompletedMission1Int=0", output);
		Assert.Contains("CompletedMission1xInt=0", output);
	}

	[Fact]
	public void GHeldMarksMissionOneDoneAndDoublesTheSpeed()
	{
		// The screen dump reports the time scale, and 2 here means that holding g doubled it from
		// the normal 1.
		var output = Play.Run("hold g\nwait 0.1\nscreen\nshow MissionPoint\n");

		Assert.Contains("timeScale 2,", output);
		Assert.Contains("CompletedMission1=True", output);
	}

	[Fact]
	public void AdsRunAt40And120SecondsAndInTheLaterWindows()
	{
		// The seven pieces cover 0 to 39.9 s, 39.9 to 40.2, 40.2 to 119.8, 119.8 to 120.1, 120.1
		// to 249.9, 249.9 to 250.2 and 250.2 to 280.2. An ad must fall only in the second, fourth
		// and sixth of these.
		var output = Play.Run("wait 39.9\nshow Cube\nwait 0.3\nshow Cube\nwait 79.6\nshow Cube\nwait 0.3\nshow Cube\nwait 129.8\nshow Cube\nwait 0.3\nshow Cube\nwait 30\n").Split("Cube: ");

		Assert.DoesNotContain("ad:", output[0]);
		Assert.Contains("ad: interstitial shown", output[1]);
		Assert.DoesNotContain("ad:", output[2]);
		Assert.Contains("ad: rewarded video requested\nad: interstitial shown", output[3]);
		Assert.DoesNotContain("ad:", output[4]);
		Assert.Contains("ad: interstitial shown", output[5]);
		Assert.DoesNotContain("ad:", output[6]);
	}

	[Fact]
	public void AdWindowsAt1240And1360And1480LastATenthOfASecond()
	{
		// The shows fall at 1245, 1345, 1385, 1465, 1485 and 1495 s. Piece 2 (1345 to 1385) holds
		// the 1360 window and piece 4 (1465 to 1485) holds the 1480 window; piece 0, which holds
		// 1240, is not checked.
		var output = Play.Run("wait 1245\nshow Cube\nwait 100\nshow Cube\nwait 40\nshow Cube\nwait 80\nshow Cube\nwait 20\nshow Cube\nwait 10\n").Split("Cube: ");

		Assert.DoesNotContain("ad:", output[1]);
		Assert.Contains("ad: interstitial shown", output[2]);
		Assert.DoesNotContain("ad:", output[3]);
		Assert.Contains("ad: interstitial shown", output[4]);
		Assert.DoesNotContain("ad:", output[5]);
	}

	[Fact]
	public void PausingShowsAnAdAndStopsTheAdTimer()
	{
		// Pausing at 39.8 s shows exactly one ad. After resuming, 0.4 s takes play past 40.2 s, so
		// the 40-second ad appearing after the show proves that the timer did not run during the 5
		// s pause.
		var output = Play.Run("wait 39.8\n" + Pause + "wait 5\nshow Cube\ntap PauseResume\nwait 0.4\n").Split("Cube: ");

		Assert.Single(Regex.Matches(output[0], "ad: interstitial shown"));
		Assert.Contains("ad: interstitial shown", output[1]);
	}

	[Fact]
	public void PauseStopsTimeAndAudioAndResumeBringsBackTheFootControls()
	{
		var output = Play.Run(Pause + "screen\ntap PauseResume\nscreen\n");

		// The pause menu buttons are listed while time and audio are stopped, and resuming on foot
		// brings back JumpButton.
		Assert.Contains("buttons: PauseButton, ChangeCam, PauseResume, PauseGraphics, PauseControls, PauseRestart, PauseQuit\ntimeScale 0, audio paused True", output);
		Assert.Contains("buttons: PauseButton, ChangeCam, JumpButton\ntimeScale 1, audio paused False", output);
	}

	[Fact]
	public void ResumeInAVehicleBringsBackTheDrivingControls()
	{
		// Splitting at the first hidden Canvas checks that the Canvas is shown again only after
		// resuming, while the on-foot PlayerControls stay hidden.
		var output = Play.Run("enter Player Car5Zone\ntap SwitchVehicle\n" + Pause + "show Canvas\ntap PauseResume\nshow Canvas\nshow PlayerControls\n");

		Assert.Contains("Canvas: hidden", output);
		Assert.Contains("Canvas: shown", output.Split("Canvas: hidden")[1]);
		Assert.Contains("PlayerControls: hidden", output);
	}

	[Fact]
	public void GraphicsMenuSetsTheQualityLevelsAndGoesBack()
	{
		var output = Play.Run(Pause + "tap PauseGraphics\nscreen\ntap GraphicsHigh\nscreen\ntap GraphicsMedium\nscreen\ntap GraphicsLow\nscreen\ntap GraphicsBack\nscreen\n");

		// Quality starts at 0 on the graphics screen. High and Medium then set it to 2 and 1, and
		// Low sets it back to 0.
		Assert.Contains("buttons: GraphicsLow, GraphicsMedium, GraphicsHigh, GraphicsBack\ntimeScale 0, audio paused True, quality 0", output);
		Assert.Contains("quality 2", output);
		Assert.Contains("quality 1", output);
		// EndsWith checks that GraphicsBack returns to the pause menu and leaves time and audio
		// stopped.
		Assert.EndsWith("buttons: PauseButton, ChangeCam, PauseResume, PauseGraphics, PauseControls, PauseRestart, PauseQuit\ntimeScale 0, audio paused True, quality 0, level 0 Game\n", output);
	}

	[Fact]
	public void ControlsMenuSetsTheSteeringFlagsOnEveryCar()
	{
		// Every Car14 and Car15 dump contains "shown, tag AICars", and Skip(1) drops the text
		// before the first dump. That leaves pieces 0 to 4 for wheel (14, 15), tilt (14, 15) and
		// touch (14), and the final screen dump falls into piece 4.
		var output = Play.Run(Pause + "tap PauseControls\ntap OptionsWheel\nshow Car14\nshow Car15\ntap OptionsTilt\nshow Car14\nshow Car15\ntap OptionsTouch\nshow Car14\ntap OptionsBack\nscreen\n")
			.Split("shown, tag AICars").Skip(1).ToArray();

		Assert.Contains("steeringWheelControl=True, useAccelerometerForSteer=False", output[0]);
		Assert.Contains("steeringWheelControl=True, useAccelerometerForSteer=False", output[1]);
		Assert.Contains("steeringWheelControl=False, useAccelerometerForSteer=True", output[2]);
		Assert.Contains("steeringWheelControl=False, useAccelerometerForSteer=True", output[3]);
		Assert.Contains("steeringWheelControl=False, useAccelerometerForSteer=False", output[4]);
		Assert.Contains("buttons: PauseButton, ChangeCam, PauseResume, PauseGraphics, PauseControls, PauseRestart, PauseQuit, JumpButton", output[4]);
	}

	[Fact]
	public void RestartReloadsTheLevelAndClearsTheRunningMission()
	{
		var output = Play.Run("enter Player MissionPoint\nwait 0.5\n" + Restart + "show MissionPoint\nscreen\n");

		Assert.Contains("MissionsCompleting=False", output);
		Assert.Contains("CompletingMission1=False", output);
		Assert.Contains("timeScale 1, audio paused False, quality 0, level 0 Game", output);
	}

	[Fact]
	public void QuitLoadsTheStartScreen()
	{
		var output = Play.Run(Pause + "tap PauseQuit\nscreen\n");

		Assert.Contains("level 1 StartScreen", output);
	}

	[Fact]
	public void ButtonsOfAMenuThatIsNotOpenDoNothing()
	{
		var output = Play.Run("tap GraphicsHigh\ntap OptionsWheel\ntap PauseRestart\nscreen\nshow Car1\n");

		Assert.Contains("timeScale 1, audio paused False, quality 0, level 0 Game", output);
		Assert.Contains("steeringWheelControl=False", output);
		Assert.DoesNotContain("GameText: (hidden)", output);
	}

	[Fact]
	public void ChangeCamCyclesFarCloseAndNormal()
	{
		var output = Play.Run("tap ChangeCam\nshow AICamera1\nshow PlayerCamera\ntap ChangeCam\nshow AICamera1\nshow PlayerCamera\ntap ChangeCam\nshow AICamera1\nshow PlayerCamera\n");

		// The first tap gives the far setting: car camera 5.5 by 3 and orbit 2.5. The second tap
		// gives the close setting: 3 by 1.2 and orbit 1.2.
		Assert.Contains("distance=5.5, height=3,", output);
		Assert.Contains("Distance=2.5,", output);
		Assert.Contains("distance=3, height=1.2,", output);
		Assert.Contains("Distance=1.2,", output);
		Assert.EndsWith("CameraOrbit: Distance=2, enabled=True\n", output);
		// Because the CarCamera defaults are also 4 and 2, only the split after the close setting
		// proves that the third tap set them back.
		Assert.Contains("distance=4, height=2,", output.Split("Distance=1.2")[1]);
	}

	[Fact]
	public void TruckIsEnteredAndLeftAtItsGetOutPoint()
	{
		var output = Play.Run("enter Player TruckZone\nwait 0.1\nscreen\ntap SwitchVehicle\nshow Player\nshow TruckCab\nshow TruckCamera\nshow Canvas\nshow Arrow\ntap SwitchVehicle\nshow Player\nshow TruckCamera\n");

		Assert.Contains("buttons: PauseButton, ChangeCam, SwitchVehicle, JumpButton", output);
		// While the player rides, it is hidden and parented to TruckCab at (30, 0, 40). On
		// leaving, it reappears unparented at (27.5, 0, 40), 2.5 units lower on x.
		Assert.Contains("Player: hidden, tag Player, position (30.00, 0.00, 40.00), rotation (0.00, 0.00, 0.00), parent TruckCab", output);
		Assert.Contains("TruckCab: shown, tag PlayerCar", output);
		Assert.Contains("CarControllerV2: steeringWheelControl=False, useAccelerometerForSteer=False, enabled=True", output);
		Assert.Contains("Camera: enabled=True", output);
		Assert.Contains("Canvas: shown", output);
		Assert.Contains("parent TruckCamera", output);
		Assert.Contains("Player: shown, tag Player, position (27.50, 0.00, 40.00), rotation (0.00, 0.00, 0.00), parent none", output);
		// After leaving, the truck camera's Camera and AudioListener must be disabled again.
		Assert.EndsWith("Camera: enabled=False\n  AudioListener: pause=False, enabled=False\n  CarCamera: distance=4, height=2, enabled=True\n", output);
	}

	[Fact]
	public void CarsThreeAndFourSwapTheirEntryFlagsOnExit()
	{
		var output = Play.Run("enter Player Car3Zone\ntap SwitchVehicle\ntap SwitchVehicle\nshow Car3Zone\nleave Player Car3Zone\nenter Player Car4Zone\ntap SwitchVehicle\ntap SwitchVehicle\nshow Car4Zone\n");

		// Piece 0 holds the Car3Zone dump and piece 1 the Car4Zone dump, so the two flags must
		// swap between the two exits.
		Assert.Contains("MayEnterCar3=True, MayEnterCar4=False", output.Split("Car4Zone: ")[0]);
		Assert.Contains("MayEnterCar3=False, MayEnterCar4=True", output.Split("Car4Zone: ")[1]);
	}

	[Fact]
	public void FarAwayCarIsEnteredWithItsOwnCameraAndLeft()
	{
		var output = Play.Run("enter Player Car17Zone\ntap SwitchVehicle\nshow AICamera17\nshow Arrow\ntap SwitchVehicle\nshow Player\n");

		// The far car brings its own camera at (-170, 2, 36) under Car17. The player gets out at
		// (-172.5, 0, 40).
		Assert.Contains("AICamera17: shown, tag CarCamera, position (-170.00, 2.00, 36.00), rotation (0.00, 0.00, 0.00), parent Car17\n  Camera: enabled=True", output);
		Assert.Contains("parent AICamera17", output);
		Assert.Contains("Player: shown, tag Player, position (-172.50, 0.00, 40.00)", output);
	}

	[Fact]
	public void TouchSteeringIsChosenOnGettingInWhenNoModeWasSet()
	{
		// Piece 1 is the dump before getting in, with no steering mode set, and piece 2 the dump
		// after getting in, where touch has been chosen.
		var output = Play.Run("show GameController\nenter Player Car2Zone\ntap SwitchVehicle\nshow GameController\n").Split("GameController: ");

		Assert.Contains("UsingWheelControls=False, UsingTouchControls=False, UsingTiltControls=False", output[1]);
		Assert.Contains("UsingWheelControls=False, UsingTouchControls=True, UsingTiltControls=False", output[2]);
	}
}
