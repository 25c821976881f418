using UnityEngine;

public class ObjectPickup : MonoBehaviour {

/// <summary>
/// These flags are static, so they are shared by every ObjectPickup instance.
/// </summary>
public static bool ObjectPickedUp = false;                                      // If the player hit the object necessary for completing the mission
public static bool EnteredFinish = false;                                       // If the player entered the finish point (point where the player completes the mission)

public static bool StartPickupCountdown = false;                                // Start the counter until the object is released
public static bool CanStartCompletionCountdown = false;                         // Start the conuter until the mission is complete

public GameObject MissionGTA;                                                   // The object that is collected for completing mission 1

public GameObject FinishPoint;                                                  // The position where the player must go in mission 1

public GameObject Mission3PickUpPoint;                                          // The location where a person should spawn for mission 3
public GameObject Mission3Person;                                               // The person for mission 3
public static bool PickedUpPerson = false;                                      // If the player has picked up a person in mission 3
public static bool PickedUpPersonButNoCar = false;                              // If the player has picked up a person, but is not in a car

public GameObject Mission4Buggy;

public GameObject Mission5Bomb;                                                 // The bomb for mission 5
public GameObject Mission5PickUpPoint;                                          // The point where the bomb should spawn for mission 5
public static bool PickedUpBomb = false;                                        // If the player has picked up the bomb
public GameObject Mission5BombInHand;

	/// <summary>
	/// Every instance hides MissionGTA and FinishPoint on every frame while MissionsCompleting is
	/// false.
	/// </summary>
	void Update ()                                                              // Misisons 2, 3, 4 and 5, have their own finish points, so this makes sure that the
	{                                                                           // finish point object is not available during those missions.
		if (CompleteMissions.MissionsCompleting == false)
		{
			MissionGTA.gameObject.SetActive(false);
			FinishPoint.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider Player)
	{
	    // Matches either the player on foot or a car. The parameter is whatever collider entered.
	    if (Player.gameObject.tag == "Player" || Player.tag == "PlayerCar")         // If the player or a car hits any of the objects
		{
            // One script serves several objects. Its behaviour depends on the name of the object
            // it is attached to, so renaming that object disables its branch.
            if (gameObject.name == "MissionGTA")                                    // Use of Mission 1 pickup object
			{
				ObjectPickedUp = true;
                StartPickupCountdown = true;
				MissionGTA.SetActive(false);                                        // Take the object away after you pick it up
			}

		    if (gameObject.name == "Mission3PickUpPoint")                           // Use of Mission 3 person pickup point
			{
				if (CompleteMissions.DrivingAnyCar)                                 // If a car is driven into the point, remove person from scene and start the countdown
                {
                    PickedUpPerson = true;
                    StartPickupCountdown = true;                                    
				    Mission3PickUpPoint.gameObject.SetActive(false);                                    
                    Mission3Person.gameObject.SetActive(false);

					// Picking up the person clears any pending completion countdown.
					CanStartCompletionCountdown = false;
				}

				else if (CompleteMissions.DrivingAnyCar == false)               // If a player is driven into the point without a car, let them know they need to be in a car.
				{
					PickedUpPersonButNoCar = true;
				}
			}

            if (gameObject.name == "Mission5PickUpPoint")
			{
				PickedUpBomb = true;
                StartPickupCountdown = true;
				Mission5Bomb.SetActive(false);
				Mission5PickUpPoint.SetActive(false);

				// Hides the bomb on the ground and shows the one in the player's hand.
				Mission5BombInHand.SetActive(true);
			}

		    if (gameObject.name == "FinishPoint")                                   // Use of Mission 1 finish point
			{
				EnteredFinish = true;
				CanStartCompletionCountdown = true;
			}

			else
			{
				EnteredFinish = false;
				CanStartCompletionCountdown = false;
			}
		}

		// Checked outside the tag test and on every object with this script. Any collider named
		// CopCar counts while mission 2 is active.
		if (CompleteMissions.CompletingMission2 == true && Player.name == "CopCar")         // Use mission 2 finish point
		{
			EnteredFinish = true;
            CanStartCompletionCountdown = true;
		}
	}
}
