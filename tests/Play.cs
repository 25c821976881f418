using System;
using System.Diagnostics;
using System.IO;

/// <summary>Runs the example, as its README starts it, with commands on standard input.</summary>
static class Play
{
	/// <summary>The test keys that mark missions 1 to 5 of the chain done (R, T, Y, U, I).</summary>
	public const string KeysDone = "press r\npress t\npress y\npress u\npress i\n";

	/// <summary>The police car (car 3) taken from the marker to the finish point.</summary>
	public const string PoliceCarMission = """
		enter Player MissionPoint
		wait 0.5
		enter Player Car3Zone
		tap SwitchVehicle
		enter Car3 FinishPoint
		wait 0.5
		show MissionPoint

		""";

	/// <summary>The person picked up by car 5 and taken to the mountains.</summary>
	public const string PersonMission = """
		enter Player MissionPoint
		wait 0.5
		enter Player Car5Zone
		tap SwitchVehicle
		enter Car5 Mission3PickUpPoint
		wait 0.5
		enter Car5 Mission3FinishPoint
		wait 0.5
		tap SwitchVehicle
		leave Player Car5Zone
		wait 2

		""";

	/// <summary>The buggy found in the mountains and driven to the city.</summary>
	public const string BuggyMission = """
		enter Player MissionPoint
		wait 0.5
		enter Player BuggyZone
		tap SwitchVehicle
		wait 0.5
		enter Buggy Mission4FinishPoint
		wait 0.5
		tap SwitchVehicle
		leave Player BuggyZone
		wait 3.5

		""";

	/// <summary>The bomb mission started and the bomb picked up, the missions before it done.</summary>
	public const string BombPickedUp = KeysDone + PersonMission + BuggyMission + "enter Player MissionPoint\nwait 0.5\nenter Player Mission5PickUpPoint\nwait 0.5\n";

	public static string Run(string commands)
	{
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using var game = Process.Start(start);
		game.StandardInput.Write(commands);
		game.StandardInput.Close();
		var output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		return output;
	}
}
