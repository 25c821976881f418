/*
 * Each test writes a command script to the example program through Play.Run and checks the text it
 * prints. Most tests split that text at a name followed by ": ", the prefix a show command prints.
 * Element 0 is everything before the first occurrence, and element k is everything from the k-th
 * occurrence up to the next, so output from wait, press or screen lands in the element of the show
 * before it.
 */
using Xunit;

/// <summary>The rules of the scripts that the first commit called but did not hold.</summary>
public class ScriptsTests
{
	[Fact]
	public void CarZoneSetsAndClearsItsFlagsForThePlayerOnly()
	{
		// A pedestrian enters first, so output[1] shows that a non-player leaves both flags false.
		// output[2] is read after the player enters, and output[3] after the player leaves.
		var output = Play.Run("""
			enter Pedestrian1 Car7Zone
			show Car7Zone
			enter Player Car7Zone
			show Car7Zone
			wait 0.1
			screen
			leave Player Car7Zone
			show Car7Zone
			""").Split("Car7Zone: ");

		Assert.Contains("ShowEnterExitButton=False", output[1]);
		Assert.Contains("MayEnterCar7=False", output[1]);
		Assert.Contains("ShowEnterExitButton=True", output[2]);
		Assert.Contains("MayEnterCar7=True", output[2]);
		// The screen command runs before the next show, so its button list falls inside output[2].
		Assert.Contains("buttons: PauseButton, ChangeCam, SwitchVehicle", output[2]);
		Assert.Contains("ShowEnterExitButton=False", output[3]);
		Assert.Contains("MayEnterCar7=False", output[3]);
	}

	[Fact]
	public void BombZonesSetAndClearTheirFlags()
	{
		// BombPickedUp first completes the key-marked missions and the person and buggy missions,
		// then picks up the bomb, so the zone commands run with the bomb mission active.
		var output = Play.Run(Play.BombPickedUp + """
			enter Pedestrian1 DangerZone
			show DangerZone
			enter Player DangerZone
			enter Player BombZone
			show DangerZone
			leave Player BombZone
			show DangerZone
			leave Player DangerZone
			show DangerZone
			""").Split("DangerZone: ");

		Assert.Contains("InDangerZone=False, InBombZone=False, StartTextCountdown=False", output[1]);
		Assert.Contains("InDangerZone=True, InBombZone=True, StartTextCountdown=True", output[2]);
		Assert.Contains("InDangerZone=True, InBombZone=False", output[3]);
		Assert.Contains("InDangerZone=False, InBombZone=False", output[4]);
	}

	[Fact]
	public void HouseIsBoughtOnlyWithEnoughCoinsAndSavesOnceOwned()
	{
		// The house is entered twice: once while the HUD shows $0, and again after press q. The
		// asserts expect the purchase and save only on the second entry.
		var output = Play.Run("""
			press e
			wait 0.1
			enter Player House2
			show House2
			press q
			wait 0.1
			enter Player House2
			show House2
			wait 0.1
			""").Split("House2: ");

		Assert.Contains("CoinsText: $0", output[0]);
		Assert.Contains("BoughtHouse2=False, SavedInHouse2=False", output[1]);
		Assert.Contains("BoughtHouse2=True, SavedInHouse2=True", output[2]);
		// The balance printed after the purchase is $0 again.
		Assert.Contains("CoinsText: $0", output[2]);
	}

	[Fact]
	public void CarIsBoughtOnceInTheGarage()
	{
		// BuyCar1 is left and re-entered after press q. The second entry must not charge again, so
		// $4000 must never appear after the show.
		var output = Play.Run("""
			enter Player GarageEnter
			wait 0.1
			enter Player BuyCar1
			wait 0.1
			show BuyCar1
			press q
			leave Player BuyCar1
			enter Player BuyCar1
			wait 0.1
			""").Split("BuyCar1: ");

		Assert.Contains("CoinsText: $2000", output[0]);
		Assert.Contains("BoughtCar1=True", output[1]);
		Assert.Contains("CoinsText: $12000", output[1]);
		Assert.DoesNotContain("CoinsText: $4000", output[1]);
	}

	[Fact]
	public void SaveWritesTheIntsThatCompleteMissionsLoadsAfterRestart()
	{
		// Keys r and t mark missions 1 and 2 done. Entering House2 then saves, and the pause menu
		// restarts the game before MissionPoint is shown.
		var output = Play.Run("""
			press r
			press t
			enter Player House2
			tap PauseButton
			tap PauseRestart
			show MissionPoint
			""");

		Assert.Contains("CompletedMission1Int=1, CompletedMission2Int=0, CompletedMission3Int=0, CompletedMission4Int=0, CompletedMission5Int=0, CompletedMission1xInt=1, CompletedMission2xInt=0", output);
	}

	[Fact]
	public void LandingZonePaysItsAmountAndShowsThePopupForOneSecond()
	{
		// Cube is shown only as a marker. The 0.9 s wait falls before the one-second popup ends,
		// and the extra 0.2 s makes it 1.1 s, past the end.
		var output = Play.Run("""
			enter Player Car5Zone
			tap SwitchVehicle
			enter Car5 Stunt1500
			wait 0.9
			show Cube
			wait 0.2
			""").Split("Cube: ");

		Assert.Contains("CoinText: +$1500", output[0]);
		Assert.Contains("CoinsText: $11500", output[0]);
		Assert.Contains("CoinText: (hidden)", output[1]);
	}
}
