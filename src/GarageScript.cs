using UnityEngine;

public class GarageScript : MonoBehaviour
{
	public GameObject Player;                                   // The player object
	public GameObject GarageCars;                               // Different garage cars

	public Transform GarageEnterPoint;                          // The point where the player is teleported once they enter the garage

	public UnityEngine.UI.Text GarageText;                      // Text that appears once you have entered the garage

	public static Vector3 GarageEnterPointV3;                   

	public static bool EnteredGarage = false;                  
	public static bool ShowGarageText = false;                  
	/// <summary>
	/// Shared by every GarageScript. Each active instance subtracts deltaTime from it every frame.
	/// </summary>
	public static float GarageTextTime = 1.5f;                  

	void Start()
	{
		// The position is read only once, so moving GarageEnterPoint after Start does not change
		// where the player is sent.
		GarageEnterPointV3 = GarageEnterPoint.position;
		GarageCars.SetActive(false);
	}

	void Update()
	{
		// If the text needs to be shown, work out when to be stopped
		if (GarageScript.ShowGarageText == true)
		{
			GarageTextTime -= Time.deltaTime;
		}

		// When the countdown's over, make sure the text is no longer on screen
		if (GarageTextTime <= 0)
		{
			GarageText.enabled = false;
			GarageScript.ShowGarageText = false;
			// Reset to the starting 1.5 seconds so the next car message runs for the full time.
			GarageTextTime = 1.5f;
		}
	}

	// If the player hits the garage hitbox
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			GarageCars.SetActive(true);                             // Enable the cars list
			GarageScript.EnteredGarage = true;                      // Make sure the program knows the player is in the garage.
			// Uses the position cached in Start, not GarageEnterPoint's current one.
			Player.transform.position = GarageEnterPointV3;         // Teleport the player to the position of the GarageEnterPoint object
		}

		// If a car hits the garage hitbox
		if (other.tag == "PlayerCar")
		{
			GarageScript.ShowGarageText = true;                     // Show the text
			GarageText.enabled = true;
			GarageText.text = "Get out of the car to enter the garage.";        // Text on screen
		}
	}
}
