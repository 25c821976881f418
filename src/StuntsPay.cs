using UnityEngine;

/// <summary>
/// Sits on the stunt area's trigger at StuntEnter. Entered is true while a driven car is inside.
/// </summary>
public class StuntsPay : MonoBehaviour {

public static bool Entered = false;                                             // If a car driven by the player is in the stunt area

	void OnTriggerEnter(Collider Car)
	{
		if (Car.tag == "PlayerCar")
			Entered = true;
	}

	void OnTriggerExit(Collider Car)
	{
		if (Car.tag == "PlayerCar")
			Entered = false;
	}
}
