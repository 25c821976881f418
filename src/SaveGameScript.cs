using UnityEngine;

/// <summary>
/// Sits on House2 (the building of the "Buy a building" mission) and on BuyCar1 inside the garage.
/// The player entering buys the thing when GUIControls.TotalCoins covers its price; in an owned
/// house it also saves the game.
/// </summary>
public class SaveGameScript : MonoBehaviour {

public static bool BoughtHouse2 = false;                                        // If the player owns house 2
public static bool SavedInHouse2 = false;                                       // If the game was saved in house 2
public static bool BoughtCar1 = false;                                          // If the player bought car 1 from the garage

public int Price;                                                               // The price of the house or car, set on each object

	void OnTriggerEnter(Collider Player)
	{
		if (Player.tag == "Player")
		{
			if (gameObject.name == "House2")
			{
				if (BoughtHouse2 == false && GUIControls.TotalCoins >= Price)
				{
					GUIControls.TotalCoins -= Price;
					BoughtHouse2 = true;
				}

				// Entering an owned house saves the game, the entry that bought it included.
				if (BoughtHouse2 == true)
				{
					SaveGame();
					SavedInHouse2 = true;
				}
			}

			if (gameObject.name == "BuyCar1" && BoughtCar1 == false && GUIControls.TotalCoins >= Price)
			{
				GUIControls.TotalCoins -= Price;
				BoughtCar1 = true;
			}
		}
	}

	// Writes each completion flag as the int that CompleteMissions.Start loads.
	void SaveGame()
	{
		PlayerPrefs.SetInt("CompletedMission1Int", CompleteMissions.CompletedMission1 ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission2Int", CompleteMissions.CompletedMission2 ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission3Int", CompleteMissions.CompletedMission3 ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission4Int", CompleteMissions.CompletedMission4 ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission5Int", CompleteMissions.CompletedMission5 ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission1xInt", CompleteMissions.CompletedMission1x ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission2xInt", CompleteMissions.CompletedMission2x ? 1 : 0);
		PlayerPrefs.SetInt("CompletedMission3xInt", CompleteMissions.CompletedMission3x ? 1 : 0);
	}
}
