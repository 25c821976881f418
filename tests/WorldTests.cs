/*
 * Most tests drive the example program through Play.Run and read its printed output, splitting at
 * an object's name where several shows are compared. The last two tests build the level inside the
 * test process with LoadLevel instead. They then step frames one at a time through Engine, set
 * touches or positions directly, and read component state or captured console output.
 */
using System;
using System.IO;
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using Xunit;

/// <summary>The scripts of the world beside the missions and the HUD.</summary>
public class WorldTests
{
	[Fact]
	public void GarageTakesThePlayerInAndTellsADriverToGetOut()
	{
		// The first part enters the garage on foot and expects the player to be moved to (100, 0,
		// 110) with GarageCars shown. The second part drives Car5 into the same trigger, which
		// must only show the get-out text.
		var output = Play.Run("""
			enter Player GarageEnter
			show Player
			show GarageCars
			leave Player GarageEnter
			enter Player Car5Zone
			tap SwitchVehicle
			enter Car5 GarageEnter
			wait 1.4
			show Cube
			wait 0.2
			""").Split("Cube: ");

		Assert.Contains("Player: shown, tag Player, position (100.00, 0.00, 110.00)", output[0]);
		Assert.Contains("GarageCars: shown", output[0]);
		Assert.Contains("GarageText: Get out of the car to enter the garage.", output[0]);
		// The text must be hidden by the time 1.4 s plus 0.2 s have passed, and no later.
		Assert.Contains("GarageText: (hidden)", output[1]);
	}

	[Fact]
	public void PedestrianWalksAndTurnsAtTheTurnTriggers()
	{
		// The position stays the same across the three shows because no wait separates the trigger
		// entries. Only the yaw changes: 0, then 90 after TurnRight, then back to 0 after
		// TurnLeft.
		var output = Play.Run("""
			wait 1
			show Pedestrian1
			enter Pedestrian1 TurnRight
			show Pedestrian1
			enter Pedestrian1 TurnLeft
			show Pedestrian1
			""").Split("Pedestrian1: ");

		Assert.StartsWith("shown, tag Untagged, position (-20.00, 0.00, -19.19), rotation (0.00, 0.00, 0.00)", output[1]);
		Assert.StartsWith("shown, tag Untagged, position (-20.00, 0.00, -19.19), rotation (0.00, 90.00, 0.00)", output[2]);
		Assert.StartsWith("shown, tag Untagged, position (-20.00, 0.00, -19.19), rotation (0.00, 0.00, 0.00)", output[3]);
	}

	[Fact]
	public void PedestrianFallsOnlyWhenACarHitsAndStandsAgainThirtySecondsLater()
	{
		// A hit by Player must leave the pedestrian walking, and only the hit by Car2 knocks it
		// down. The last show comes 30.1 s after that hit.
		var output = Play.Run("""
			hit Player Pedestrian1
			show Pedestrian1
			hit Car2 Pedestrian1
			wait 1
			show Pedestrian1
			wait 29.1
			show Pedestrian1
			show Pedestrian2
			""").Split("Pedestrian1: ");

		Assert.Contains("MovingForce=0.8, AnimationSpeed=0.4", output[1]);
		Assert.Contains("MovingForce=0, AnimationSpeed=0", output[2]);
		Assert.Contains("Animation: states={Animation: speed 0}, enabled=False", output[2]);
		Assert.Contains("freezeRotation=False", output[2]);
		Assert.StartsWith("shown, tag Untagged, position (-20.00, 0.00, -19.9", output[3]);
		Assert.Contains("MovingForce=0.8, AnimationSpeed=0.4", output[3]);
		Assert.Contains("Animation: states={Animation: speed 0.4}, enabled=True", output[3]);
		Assert.Contains("freezeRotation=True", output[3]);
		// Pedestrian2 is shown in the same element because the output is split only at the
		// Pedestrian1 name.
		Assert.Contains("Pedestrian2: shown, tag Untagged, position (-40.00, 0.00, 4.0", output[3]);
	}

	[Fact]
	public void EachPressOfFFiresOneBulletThatIsGoneThreeSecondsLater()
	{
		// With f held for 1 s, the bullet is shown at 0.1 s and again at 2.9 s. After a further
		// 0.2 s, at 3.1 s, the show must report the name as unknown.
		var output = Play.Run("""
			hold f
			wait 0.1
			show Bullet(Clone)
			show Player
			wait 0.9
			release f
			wait 1.9
			show Bullet(Clone)
			wait 0.2
			show Bullet(Clone)
			""").Split("Bullet(Clone): ");

		Assert.StartsWith("shown, tag Untagged, position (0.30, 1.20, 0.80)", output[1]);
		Assert.Contains("velocity=(20.00, 0.00, 0.00)", output[1]);
		Assert.Contains("Animator: parameters={Shooting: 1}", output[1]);
		Assert.StartsWith("shown", output[2]);
		Assert.EndsWith("unknown name: Bullet(Clone)\n", output[2]);
	}

	[Fact]
	public void HelicopterIgnoresSmallInputsAndLiftsTurnsAndLeans()
	{
		// Inputs of magnitude 0.05 on all three axes must leave velocity and rotation at zero
		// after 1 s. Each later axis is then set to 1 alone for 0.5 s, giving the lift velocity, a
		// 30° yaw and a 30° roll in turn.
		var output = Play.Run("""
			axis Vertical 0.05
			axis Horizontal -0.05
			axis Fire1 0.05
			wait 1
			show Helicopter
			axis Vertical 1
			axis Horizontal 0
			axis Fire1 0
			wait 0.5
			show Helicopter
			axis Vertical 0
			axis Horizontal 1
			wait 0.5
			show Helicopter
			axis Horizontal 0
			axis Fire1 1
			wait 0.5
			show Helicopter
			""").Split("Helicopter: ");

		Assert.Contains("rotation (0.00, 0.00, 0.00), parent none\n  HelicopterControl", output[1]);
		Assert.Contains("velocity=(0.00, 0.00, 0.00)", output[1]);
		Assert.Contains("velocity=(0.00, 0.50, 0.50)", output[2]);
		Assert.Contains("rotation (0.00, 30.00, 0.00)", output[3]);
		Assert.Contains("rotation (0.00, 30.00, 30.00)", output[4]);
	}

	[Fact]
	public void RotorTurnsWithTheHorizontalAxis()
	{
		var output = Play.Run("axis Horizontal 0.5\nwait 0.1\nshow Rotor\n");

		Assert.Contains("Rotor: shown, tag Untagged, position (0.00, 32.00, -100.00), rotation (0.00, 33.00, 0.00)", output);
	}

	[Fact]
	public void CharacterMovesByTheCubesPositionTimes100WhileNIsHeld()
	{
		// n is held for 1 s, then released for 1 s. The player must end at z = 1, so nothing is
		// added while n is up.
		var output = Play.Run("hold n\nwait 1\nrelease n\nwait 1\nshow Player\n");

		Assert.Contains("Player: shown, tag Player, position (0.00, 0.00, 1.00)", output);
	}

	[Fact]
	public void FollowCameraStandsAtThePlayerPlusItsOffset()
	{
		// With n held for 1 s the player should stand at (0, 0, 1), as in the test above, so this
		// position implies a camera offset of (0, 7.5, 0).
		var output = Play.Run("hold n\nwait 1\nshow FollowCamera\n");

		Assert.Contains("FollowCamera: shown, tag Untagged, position (0.00, 7.50, 1.00)", output);
	}

	[Fact]
	public void JumpButtonHoldsTheVirtualJumpButtonUntilATouchEndsOnIt()
	{
		// This test runs in-process, so the button's centre comes straight from the GUITexture's
		// pixelInset.
		LoadLevel();
		Scene.Named["GameController"].GetComponent<GUIControls>().enabled = false;
		var button = Scene.Named["JumpButton"].GetComponent<GUITexture>().pixelInset.center;

		// A Began touch on the centre must hold Jump after one frame, and an Ended touch there
		// must release it.
		Input.SetTouches(new Touch { phase = TouchPhase.Began, position = button });
		Engine.Frame(1 / 60f);
		var held = CrossPlatformInputManager.GetButton("Jump");
		Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = button });
		Engine.Frame(1 / 60f);
		// Clearing the touches keeps the Ended touch from carrying into later frames.
		Input.SetTouches();

		Assert.True(held);
		Assert.False(CrossPlatformInputManager.GetButton("Jump"));
	}

	[Fact]
	public void RayLogsHitPlayerOnlyWhenThePlayerIsTheFirstColliderAhead()
	{
		LoadLevel();
		var log = new StringWriter();
		var console = Console.Out;
		// Console output is redirected so the text of each frame can be read. The finally block
		// restores the original writer even when an assert fails.
		Console.SetOut(log);
		try
		{
			Scene.Named["Player"].transform.position = new Vector3(0, 0, 5);
			Engine.Frame(1 / 60f);
			var seen = log.ToString();
			Scene.Named["Pedestrian1"].transform.position = new Vector3(5, 0, 5);
			// The buffer is emptied so the second check sees only the second frame's output.
			log.GetStringBuilder().Clear();
			Engine.Frame(1 / 60f);

			Assert.Contains("Hit Player", seen);
			Assert.DoesNotContain("Hit Player", log.ToString());
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	/// <summary>
	/// Registers the level "Game" with Scene.Build, loads it and steps one 1/60 s frame before the
	/// test reads or changes the scene.
	/// </summary>
	static void LoadLevel()
	{
		Engine.RegisterLevel("Game", Scene.Build);
		Engine.Load("Game");
		Engine.Frame(1 / 60f);
	}
}
