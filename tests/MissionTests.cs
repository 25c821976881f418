/*
 * Each test plays part of the mission chain that starts at the red marker, feeding Play.Run a
 * script of zone entries, taps and waits, and checks the hint texts, the coin balance and the
 * completion flags in the returned log. The longer chains begin with shared scripts from Play,
 * such as KeysDone, PoliceCarMission, PersonMission, BuggyMission and BombPickedUp. The
 * triple-quoted raw strings drop their common indentation, so each of their lines becomes one
 * command.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The mission chain from the red marker, played as a player would.</summary>
public class MissionTests
{
	[Fact]
	public void BoxDeliveredCompletesMissionOne()
	{
		var output = Play.Run("""
			enter Player MissionPoint
			wait 0.5
			enter Player MissionGTA
			wait 0.5
			enter Player FinishPoint
			wait 0.5
			show MissionPoint
			""");

		Assert.Contains("GameText: Mission 1: Get the box and take it to its destination.", output);
		Assert.Contains("GameText: You picked up the box. Now deliver it to its destination.", output);
		Assert.Contains("GameText: Mission Completed! +$5000", output);
		// The balance goes from the starting $10000 to $15000 with the $5000 reward.
		Assert.Contains("CoinsText: $15000", output);
		Assert.Contains("CompletedMission1=True", output);
	}

	[Fact]
	public void HouseBoughtAndSavedCompletesMissionTwo()
	{
		var output = Play.Run("""
			press r
			enter Player MissionPoint
			wait 0.5
			enter Player House2
			wait 0.5
			show MissionPoint
			""");

		Assert.Contains("GameText: Mission 2: Buy a building and save a game there.", output);
		Assert.Contains("GameText: Mission Completed! Save the game to save the stats.", output);
		// With r pressed first, the marker offers mission 2. This mission pays no reward, and the
		// label ends at $0 from the $10000 start.
		Assert.Contains("CoinsText: $0", output);
		Assert.Contains("CompletedMission1x=True", output);
	}

	[Fact]
	public void PoliceCarDrivenToTheFinishCompletesMissionThree()
	{
		var output = Play.Run("press r\npress t\n" + Play.PoliceCarMission);

		Assert.Contains("GameText: Mission 3: Find and steal a police car and bring it back here.", output);
		Assert.Contains("GameText: Mission Completed! +$5000", output);
		Assert.Contains("CoinsText: $15000", output);
		Assert.Contains("CompletedMission2=True", output);
	}

	[Fact]
	public void CarBoughtAndCar15DrivenCompletesMissionFourAndPays()
	{
		// The car purchase takes the balance from $10000 to $2000, a cost of $8000. Driving Car15
		// then completes the mission, and the $5000 reward brings it to $7000.
		var output = Play.Run("""
			press r
			press t
			press y
			enter Player MissionPoint
			wait 0.5
			enter Player GarageEnter
			wait 0.5
			enter Player BuyCar1
			wait 0.5
			enter Player Car15Zone
			tap SwitchVehicle
			wait 0.5
			show MissionPoint
			""");

		Assert.Contains("GameText: Mission 4: Buy a car from the garage.", output);
		Assert.Contains("CoinsText: $2000", output);
		Assert.Contains("GameText: Mission Completed! +$5000", output);
		Assert.Contains("CoinsText: $7000", output);
		Assert.Contains("CompletedMission2x=True", output);
	}

	[Fact]
	public void StuntLandedCompletesMissionFiveAndPays()
	{
		var output = Play.Run("""
			press r
			press t
			press y
			press u
			enter Player MissionPoint
			wait 0.5
			enter Player Car15Zone
			tap SwitchVehicle
			enter Car15 StuntEnter
			wait 0.5
			enter Car15 Stunt1000
			wait 0.5
			show MissionPoint
			""");

		Assert.Contains("GameText: Mission 5: Get a car and complete a stunt.", output);
		Assert.Contains("GameText: Mission Completed! +$5000", output);
		// $16000 is $1000 more than the $10000 start plus the $5000 reward, and that extra comes
		// in during the stunt run.
		Assert.Contains("CoinsText: $16000", output);
		Assert.Contains("CompletedMission3x=True", output);
	}

	[Fact]
	public void PersonIsPickedUpByCarOnlyAndTakenToTheMountains()
	{
		var output = Play.Run(Play.KeysDone + """
			enter Player MissionPoint
			wait 0.5
			enter Player Mission3PickUpPoint
			wait 0.5
			show Mission3Person
			enter Player Car5Zone
			tap SwitchVehicle
			enter Car5 Mission3PickUpPoint
			wait 0.5
			enter Car5 Mission3FinishPoint
			wait 0.5
			show MissionPoint
			""").Split("Mission3Person: ");

		Assert.Contains("GameText: Mission 5: Pick up the person and take him to the mountains.", output[0]);
		Assert.Contains("GameText: You must get a vehicle to pick him up.", output[0]);
		Assert.StartsWith("shown", output[1]);
		Assert.Contains("GameText: You picked up the man. Now take him to the mountains", output[1]);
		Assert.Contains("GameText: Mission Completed! +$5000", output[1]);
		Assert.Contains("CoinsText: $15000", output[1]);
		Assert.Contains("CompletedMission3=True", output[1]);
	}

	[Fact]
	public void BuggyDrivenToTheCityCompletesMissionSix()
	{
		var output = Play.Run(Play.KeysDone + Play.PersonMission + Play.BuggyMission + "show MissionPoint\n");

		Assert.Contains("GameText: Mission 6: Find the buggy in the mountains so it can be yours.", output);
		Assert.Contains("GameText: Now drive the buggy to the city.", output);
		Assert.Contains("GameText: Mission Completed. +$5000 You can now find the buggy in the mountains.", output);
		// KeysDone leaves $10000, the person mission brings it to $15000, and the buggy reward
		// brings it to $20000.
		Assert.Contains("CoinsText: $20000", output);
		Assert.Contains("CompletedMission4=True", output);
	}

	[Fact]
	public void BombSetInTheBombZoneAndDetonatedFromOutsideEndsTheChain()
	{
		// Piece 0 holds the mission texts before the first car dump. Piece 1 starts with that
		// dump, whose paint is intact after a tap inside the zones, and then holds the detonation
		// from outside. Piece 2 starts with the blown-up dump and covers 301 s, past the
		// 300-second limit, without a failure.
		var output = Play.Run(Play.BombPickedUp + """
			enter Player DangerZone
			wait 0.5
			enter Player BombZone
			wait 0.1
			tap BlowBomb
			wait 0.1
			show Mission5CarBody
			leave Player BombZone
			leave Player DangerZone
			tap BlowBomb
			show Mission5CarBody
			wait 301
			""").Split("Mission5CarBody: ");

		Assert.Contains("GameText: Mission 7: Pick up the bomb and set it up under a car.", output[0]);
		Assert.Contains("GameText: You picked up the bomb. Now set it up under the car.", output[0]);
		Assert.Contains("GameText: Go near the car and tap the button to set the bomb.", output[0]);
		Assert.Contains("GameText: Get away from the car and tap the button to detonate the bomb.", output[0]);
		Assert.Contains("material=CarPaint", output[1]);
		Assert.Contains("GameText: Mission Completed.Thank you for playing!", output[1]);
		Assert.Contains("material=CarBlownMaterial", output[2]);
		Assert.DoesNotContain("Mission Failed", output[2]);
	}

	[Fact]
	public void BombButtonTappedOnLeavingTheDangerZoneSetsNoBomb()
	{
		// The player never taps inside the bomb zone, so the tap after leaving finds no bomb set
		// and the car keeps its paint.
		var output = Play.Run(Play.BombPickedUp + """
			enter Player DangerZone
			enter Player BombZone
			wait 0.1
			leave Player BombZone
			leave Player DangerZone
			tap BlowBomb
			show Mission5CarBody
			show MissionPoint
			""");

		Assert.Contains("material=CarPaint", output);
		Assert.Contains("SetBomb=False, BlowUpCar=False", output);
		Assert.DoesNotContain("Thank you for playing", output);
	}

	[Fact]
	public void FinishReachedOnFootInThePoliceCarMissionPaysNothingAndStopsTheTimer()
	{
		// The blank line before the closing quotes ends this raw string with a newline, so the
		// appended PoliceCarMission script starts on its own line.
		var output = Play.Run("""
			press r
			press t
			enter Player MissionPoint
			wait 0.5
			enter Player Car3Zone
			tap SwitchVehicle
			tap SwitchVehicle
			leave Player Car3Zone
			enter Player FinishPoint
			wait 4
			show MissionPoint

			""" + Play.PoliceCarMission).Split("MissionPoint: ");

		Assert.DoesNotContain("Mission Completed", output[0]);
		Assert.Contains("StartMissionCountdown=False", output[1]);
		// The first dump shows the countdown stopped after reaching the finish on foot, and only
		// the later drive in the police car pays the $5000 that brings the balance to $15000.
		Assert.Contains("GameText: Mission Completed! +$5000\nCoinsText: $15000\n", output[1]);
		Assert.Contains("CompletedMission2=True", output[2]);
	}

	[Fact]
	public void MarkerEnteredInAVehicleAsksToStepOut()
	{
		var output = Play.Run("""
			enter Player Car5Zone
			tap SwitchVehicle
			enter PlayerArea MissionPoint
			show MissionPoint
			""");

		// The marker is entered by PlayerArea, the zone used while in a vehicle, and it must not
		// start a mission.
		Assert.Contains("GameText: Step out of the vehicle to complete missions", output);
		Assert.Contains("MissionsCompleting=False", output);
	}

	[Fact]
	public void MissionLeftFor300SecondsFailsAndBringsTheMarkerBack()
	{
		var output = Play.Run("""
			enter Player MissionPoint
			wait 1.5
			show MissionPoint
			wait 298.6
			show MissionPoint
			""").Split("MissionPoint: ");

		// 1.5 s after the mission starts, the marker's collider is off. By the second show, 1.5 +
		// 298.6 = 300.1 s have passed, beyond the 300-second limit, so piece 1 holds the failure.
		Assert.Contains("CapsuleCollider: size=(2.00, 2.00, 2.00), enabled=False", output[1]);
		Assert.Contains("GameText: Mission Failed", output[1]);
		// Piece 2 is the dump after the failure, where the marker is back and the running-mission
		// flags are cleared.
		Assert.Contains("CapsuleCollider: size=(2.00, 2.00, 2.00), enabled=True", output[2]);
		Assert.Contains("MissionsCompleting=False", output[2]);
		Assert.Contains("CompletingMission1=False", output[2]);
	}

	[Fact]
	public void SaveInHouseTwoIsLoadedAfterRestartAndTheHintShowsOnce()
	{
		var output = Play.Run("""
			press r
			enter Player MissionPoint
			wait 0.5
			enter Player House2
			wait 0.5
			tap PauseButton
			tap PauseRestart
			wait 0.5
			show MissionPoint
			""");

		// The start hint must appear only once across the first load and the reload, and the two
		// counters read 1 because the save made in House2 is loaded after the restart.
		Assert.Single(Regex.Matches(output, "Enter the red marker to start completing missions"));
		Assert.Contains("CompletedMission1Int=1", output);
		Assert.Contains("CompletedMission1xInt=1", output);
	}
}
