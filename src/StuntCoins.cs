using UnityEngine;

/// <summary>
/// Sits on the stunt's landing zones, Stunt1500, Stunt1000 and Stunt500. A driven car landing in one
/// is paid its amount; CoinsText shows the reward and clears the flags.
/// </summary>
public class StuntCoins : MonoBehaviour {

public static bool Add1500Coins = false;                                        // If a landing in Stunt1500 was paid
public static bool Add1000Coins = false;                                        // If a landing in Stunt1000 was paid
public static bool Add500Coins = false;                                         // If a landing in Stunt500 was paid
public static bool StartTextTimer = false;                                      // Show the reward popup

	void OnTriggerEnter(Collider Car)
	{
		if (Car.tag == "PlayerCar")
		{
			if (gameObject.name == "Stunt1500")
			{
				GUIControls.TotalCoins += 1500;
				Add1500Coins = true;
				StartTextTimer = true;
			}

			if (gameObject.name == "Stunt1000")
			{
				GUIControls.TotalCoins += 1000;
				Add1000Coins = true;
				StartTextTimer = true;
			}

			if (gameObject.name == "Stunt500")
			{
				GUIControls.TotalCoins += 500;
				Add500Coins = true;
				StartTextTimer = true;
			}
		}
	}
}
