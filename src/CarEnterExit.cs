using UnityEngine;

/// <summary>
/// Sits on the trigger zones round the vehicles (TruckZone, BuggyZone, Car1Zone ... Car17Zone) and
/// round the bomb mission's car (DangerZone, and BombZone inside it). The flags are static, so
/// GUIControls and CompleteMissions read them directly.
/// </summary>
public class CarEnterExit : MonoBehaviour {

public static bool ShowEnterExitButton = false;                                 // If the button for getting in or out of a vehicle is shown
public static bool TruckZoneEntered = false;                                    // If the player is beside the truck
public static bool BuggyZoneEntered = false;                                    // If the player is beside the buggy
public static bool MayEnterBuggy = false;
public static bool MayEnterCar1 = false;
public static bool MayEnterCar2 = false;
public static bool MayEnterCar3 = false;
public static bool MayEnterCar4 = false;
public static bool MayEnterCar5 = false;
public static bool MayEnterCar6 = false;
public static bool MayEnterCar7 = false;
public static bool MayEnterCar8 = false;
public static bool MayEnterCar9 = false;
public static bool MayEnterCar10 = false;
public static bool MayEnterCar11 = false;
public static bool MayEnterCar12 = false;
public static bool MayEnterCar13 = false;
public static bool MayEnterCar14 = false;
public static bool MayEnterCar15 = false;
public static bool MayEnterCar16 = false;
public static bool MayEnterCar17 = false;
public static bool InDangerZone = false;                                        // If the player is near the bomb mission's car
public static bool InBombZone = false;                                          // If the player is close enough to set the bomb
public static bool StartTextCountdown = false;                                  // Show the bomb hint; CompleteMissions clears it once shown

	void OnTriggerEnter(Collider Player)
	{
		if (Player.tag == "Player")
		{
			SetZoneFlags(true);

			if (gameObject.name == "DangerZone")
				StartTextCountdown = true;
		}
	}

	void OnTriggerExit(Collider Player)
	{
		if (Player.tag == "Player")
			SetZoneFlags(false);
	}

	// One script serves every zone, so the name of the object it is attached to says which flags it sets.
	void SetZoneFlags(bool Inside)
	{
		if (gameObject.name == "DangerZone")
		{
			InDangerZone = Inside;
			return;
		}

		if (gameObject.name == "BombZone")
		{
			InBombZone = Inside;
			return;
		}

		ShowEnterExitButton = Inside;

		if (gameObject.name == "TruckZone")
			TruckZoneEntered = Inside;

		if (gameObject.name == "BuggyZone")
		{
			BuggyZoneEntered = Inside;
			MayEnterBuggy = Inside;
		}

		if (gameObject.name == "Car1Zone")
			MayEnterCar1 = Inside;
		if (gameObject.name == "Car2Zone")
			MayEnterCar2 = Inside;
		if (gameObject.name == "Car3Zone")
			MayEnterCar3 = Inside;
		if (gameObject.name == "Car4Zone")
			MayEnterCar4 = Inside;
		if (gameObject.name == "Car5Zone")
			MayEnterCar5 = Inside;
		if (gameObject.name == "Car6Zone")
			MayEnterCar6 = Inside;
		if (gameObject.name == "Car7Zone")
			MayEnterCar7 = Inside;
		if (gameObject.name == "Car8Zone")
			MayEnterCar8 = Inside;
		if (gameObject.name == "Car9Zone")
			MayEnterCar9 = Inside;
		if (gameObject.name == "Car10Zone")
			MayEnterCar10 = Inside;
		if (gameObject.name == "Car11Zone")
			MayEnterCar11 = Inside;
		if (gameObject.name == "Car12Zone")
			MayEnterCar12 = Inside;
		if (gameObject.name == "Car13Zone")
			MayEnterCar13 = Inside;
		if (gameObject.name == "Car14Zone")
			MayEnterCar14 = Inside;
		if (gameObject.name == "Car15Zone")
			MayEnterCar15 = Inside;
		if (gameObject.name == "Car16Zone")
			MayEnterCar16 = Inside;
		if (gameObject.name == "Car17Zone")
			MayEnterCar17 = Inside;
	}
}
