/*
 * Runs a chain of missions that the player starts by walking into a trigger marker. On entry, the
 * marker picks the first mission whose completed flag is still false. Each frame, Update aims a
 * guide arrow, runs three countdowns and reads static flags set by ObjectPickup, CarEnterExit,
 * GUIControls, SaveGameScript, GarageScript, StuntsPay and StuntCoins to detect progress,
 * completion or failure. Mission state lives in public static bools, so other scripts can read and
 * write it and it outlives a scene reload. Start reloads the completed flags from PlayerPrefs. All
 * messages share one Text, so every step that sets a message also sets the countdown that will
 * hide it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The marker is this object itself: its own MeshRenderer and CapsuleCollider are hidden while a
/// mission runs and turned back on when it ends or fails, and its trigger events start missions.
/// </summary>
public class CompleteMissions : MonoBehaviour {

	/// <summary>
	/// The single message line used for mission intros, hints, completion and failure; its
	/// visibility is controlled by TextCountdown or CompletionCountdown.
	/// </summary>
	public Text GameText;
	/// <summary>
	/// Shown only from marker entry until the mission ends or fails; Update rewrites it every frame
	/// while the mission timer runs.
	/// </summary>
	public Text TimeLeftText;
	/// <summary>
	/// Each flag drives one countdown in Update: StartCountdown lowers TextCountdown,
	/// StartMissionCountdown lowers MissionTime and StartCompletionCountdown lowers
	/// CompletionCountdown.
	/// </summary>
	public static bool StartCountdown, StartMissionCountdown, StartCompletionCountdown;
	/// <summary>
	/// GameOver is set when MissionTime runs out and cleared on the next marker entry.
	/// ShowMissionsText guards the first-run hint in Start.
	/// </summary>
	public static bool MissionCompleted, GameOver,ShowMissionsText;
	/// <summary>
	/// Values are in seconds. TextCountdown snaps back to 4 after hiding the message, MissionTime
	/// is put back to 300 whenever a mission ends or fails, and CompletionCountdown snaps back to 3
	/// after hiding the completion text.
	/// </summary>
	public float TextCountdown = 4, MissionTime = 300, CompletionCountdown = 3;
	/// <summary>
	/// The arrow is reparented under whichever of these cameras matches the vehicle GUIControls
	/// reports, so it moves with the current view.
	/// </summary>
	public Transform PlayerCamera, TruckCamera,BuggyCamera, AICamera1,AICamera2,AICamera3,AICamera4,AICamera5,AICamera6,AICamera7,AICamera8,AICamera9,AICamera10,AICamera11,AICamera12,AICamera13,AICamera14,AICamera15,AICamera16,AICamera17;
	public TextAnchor Alignment;
	/// <summary>
	/// Guide arrow; Update turns it with LookAt toward the current target each frame.
	/// </summary>
	public GameObject Arrow;
	/// <summary>
	/// Each mission block in OnTriggerEnter sets one of these and clears all the others. The
	/// on-screen numbering differs from the names: 1 is shown as Mission 1, 1x as 2, 2 as 3, 2x as
	/// 4, 3x and 3 both as 5, 4 as 6 and 5 as 7.
	/// </summary>
	public static bool CompletingMission1, CompletingMission2, CompletingMission3, CompletingMission4, CompletingMission5, CompletingMission1x,CompletingMission2x,CompletingMission3x;
	/// <summary>
	/// OnTriggerEnter reads these to choose the next mission; Start sets them from the matching Int
	/// keys, where 1 means done.
	/// </summary>
	public static bool CompletedMission1, CompletedMission2, CompletedMission3, CompletedMission4, CompletedMission5,CompletedMission1x,CompletedMission2x,CompletedMission3x,ShownMissionsText;
	public GameObject Mission1;
	public Transform Mission1Box,Mission1PointRed,MissionPoint,FinishPoint;
	public static bool DrivingPoliceCar;
	public Transform PoliceCar;
	public Transform Person;
	public Transform Mission3FinishPoint;
	public GameObject Mission3PickUpPoint;
	public Transform Buggy;
	public Transform Mission4FinishPoint;
	public static bool EnteredBuggy;
	public GameObject StartBuggy;
	public Transform Mission5Satchel;
	public Transform Mission5Car;
	public GameObject Mission5PickUpPoint;
	public GameObject Mission5BombInHand;
	public GameObject Mission5Bomb;
	public GameObject Mission5Fire;
	/// <summary>
	/// Bomb button; touches are tested against it with HitTest, and Update turns it on and off by
	/// zone.
	/// </summary>
	public GUITexture BlowBomb;
	/// <summary>
	/// MissionsCompleting is true from marker entry until the mission ends or fails. SetBomb and
	/// BlowUpCar record the two taps of the bomb mission.
	/// </summary>
	public static bool MissionsCompleting=false,SetBomb,BlowUpCar;
	public Material CarBlownMaterial;
	public Transform House;
	public Transform GarageEnter;
	public Transform GarageExit;
	public Transform BuyCar1;
	public Transform Mission7Car;
	public Transform StuntEnter,Mission8Stunt;
	/// <summary>
	/// Set by whichever GUIControls vehicle check matches in Update; only the on-foot check sets it
	/// back to false.
	/// </summary>
	public static bool DrivingAnyCar;

	/// <summary>
	/// PlayerPrefs mirrors of the completed flags. GetInt returns 0 for a missing key, so a fresh
	/// profile starts with no missions done.
	/// </summary>
	public static int CompletedMission1Int,CompletedMission2Int,CompletedMission3Int,CompletedMission4Int,CompletedMission5Int,CompletedMission1xInt,CompletedMission2xInt,CompletedMission3xInt,ShownMissionsTextInt;

	/// <summary>
	/// Loads progress and resets per-run state. A stored 0 leaves a flag unchanged rather than
	/// clearing it, so a flag already true in memory stays true.
	/// </summary>
	void Start(){ 
		CompletedMission1Int=PlayerPrefs.GetInt("CompletedMission1Int");
		CompletedMission2Int=PlayerPrefs.GetInt("CompletedMission2Int");
		CompletedMission3Int=PlayerPrefs.GetInt("CompletedMission3Int");
		CompletedMission4Int=PlayerPrefs.GetInt("CompletedMission4Int");
		CompletedMission5Int=PlayerPrefs.GetInt("CompletedMission5Int");
		CompletedMission1xInt=PlayerPrefs.GetInt("CompletedMission1xInt");
		CompletedMission2xInt=PlayerPrefs.GetInt("CompletedMission2xInt");
		CompletedMission3xInt=PlayerPrefs.GetInt("CompletedMission3xInt");
		ShownMissionsTextInt=PlayerPrefs.GetInt("ShownMissionsTextInt");

		if(CompletedMission1Int==1){
			CompletedMission1=true;
		}
		if(CompletedMission2Int==1){
			CompletedMission2=true;
		}
		if(CompletedMission3Int==1){
			CompletedMission3=true;
		}
		if(CompletedMission4Int==1){
			CompletedMission4=true;
		}
		if(CompletedMission5Int==1){
			CompletedMission5=true;
			// MissionPoint, the arrow's target before mission 1, is hidden once the bomb mission
			// is done.
			MissionPoint.gameObject.SetActive(false);
		}
		if(CompletedMission1xInt==1){
			CompletedMission1x=true;
		}
		if(CompletedMission2xInt==1){
			CompletedMission2x=true;
		}
		if(CompletedMission3xInt==1){
			CompletedMission3x=true;
		}

		// The buggy exists in the world only after its mission is done; OnTriggerEnter also shows
		// it when that mission starts.
		if(CompletedMission4==true){
			Buggy.gameObject.SetActive (true);
		}
		else{
			Buggy.gameObject.SetActive (false);
		}


		if(!CompletedMission1){
			Arrow.SetActive (true);
		}
		else{
			Arrow.SetActive (false);
		}

		// The first-run hint shows once per saved profile through ShownMissionsTextInt. The static
		// ShownMissionsText stops it repeating when the scene reloads in the same session.
		// TextCountdown 3 keeps it up for three seconds.
		if(ShownMissionsTextInt==0 && ShownMissionsText==false && ShowMissionsText==false){
			ShowMissionsText=true;
			StartCountdown = true;
			GameText.enabled = true;
			GameText.text = "Enter the red marker to start completing missions";
			ObjectPickup.StartPickupCountdown = false;
			TextCountdown = 3 ;
			ShownMissionsText=true;
			PlayerPrefs.SetInt("ShownMissionsTextInt",1);
		}

			
		// Static fields keep their values across scene loads, so a mission left in progress is
		// dropped here and must be restarted at the marker.
		CompletingMission1=false;
		CompletingMission2 = false;
		CompletingMission3=false;
		CompletingMission4=false;
		CompletingMission5=false;
		CompletingMission1x=false;
		CompletingMission2x=false;
		CompletingMission3x=false;
		TimeLeftText.enabled=false;

	}

	void Update(){

		if(Input.GetKeyDown(KeyCode.R)){
			CompletedMission1=true;
		}
		if(Input.GetKeyDown(KeyCode.T)){
			CompletedMission1x=true;
		}
		if(Input.GetKeyDown(KeyCode.Y)){
			CompletedMission2 =true;
			Debug.Log("m2");
		}
		if(Input.GetKeyDown(KeyCode.U)){
			CompletedMission2x=true;
		}

		if(Input.GetKeyDown(KeyCode.I)){
			CompletedMission3x=true;
		}



		// This runs before the mission block below, so any later LookAt in the same frame
		// overrides this aim.
		if(CompletedMission1==false){
			Arrow.transform.LookAt(MissionPoint);
		}

		// Two taps on the bomb button are needed: the first, inside the danger zone, only sets
		// SetBomb; the second detonates, only while outside the danger zone. Both checks run on the
		// same Began touch, so the second check can only pass once SetBomb was set on an earlier
		// touch.
		for(int i=0;i<Input.touchCount;i++){

			if(CompletingMission5==true){
				if(Input.GetTouch(i).phase==TouchPhase.Began){
					if(BlowBomb.HitTest(Input.GetTouch(i).position) && BlowUpCar==false && CarEnterExit.InDangerZone==true){
						SetBomb=true;
					}
				}

				if(Input.GetTouch(i).phase==TouchPhase.Began){
					if(BlowBomb.HitTest(Input.GetTouch(i).position) && SetBomb==true && CarEnterExit.InDangerZone==false){
						BlowUpCar=true;
						Mission5Bomb.SetActive(true);
						Mission5Fire.SetActive(true);
						Mission5Car.GetComponentInChildren<MeshRenderer>().material=CarBlownMaterial;
						BlowBomb.enabled=false;
					}
				}
			}
		}



		// These checks run in sequence, so if several GUIControls flags are true, the last one
		// decides the arrow's parent and offset. Each local position is a per-camera offset in
		// front of that view.
		if(GUIControls.PlayerControlling==true){
			Arrow.gameObject.transform.SetParent (PlayerCamera);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.5f,1);
			DrivingAnyCar=false;
		}

		if(GUIControls.DrivingTruck==true){
			Arrow.gameObject.transform.SetParent (TruckCamera);
			Arrow.gameObject.transform.localPosition=new Vector3(0,1,2);
			DrivingAnyCar=true;
		}

		if(GUIControls.DrivingBuggy==true){
			Arrow.gameObject.transform.SetParent (BuggyCamera);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.25f,0.5f);
			DrivingAnyCar=true;
		}

		if(GUIControls.DrivingCar1==true){
			Arrow.gameObject.transform.SetParent (AICamera1);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}

		if(GUIControls.DrivingCar2==true){
			Arrow.gameObject.transform.SetParent (AICamera2);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}

		if(GUIControls.DrivingCar3==true){
			Arrow.gameObject.transform.SetParent (AICamera3);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.25f,0.5f);
			DrivingAnyCar=true;
			DrivingPoliceCar=true;
		}
			
		// DrivingPoliceCar just mirrors DrivingCar3; the police-car mission (CompletingMission2)
		// counts as finished only while it is true.
		if(GUIControls.DrivingCar3==false){
			DrivingPoliceCar=false;
		}



		if(GUIControls.DrivingCar4==true){
			Arrow.gameObject.transform.SetParent (AICamera4);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.45f,0.85f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar5==true){
			Arrow.gameObject.transform.SetParent (AICamera5);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.25f,0.45f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar6==true){
			Arrow.gameObject.transform.SetParent (AICamera6);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.25f,0.5f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar7==true){
			Arrow.gameObject.transform.SetParent (AICamera7);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar8==true){
			Arrow.gameObject.transform.SetParent (AICamera8);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar9==true){
			Arrow.gameObject.transform.SetParent (AICamera9);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar10==true){
			Arrow.gameObject.transform.SetParent (AICamera10);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar11==true){
			Arrow.gameObject.transform.SetParent (AICamera11);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar12==true){
			Arrow.gameObject.transform.SetParent (AICamera12);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar13==true){
			Arrow.gameObject.transform.SetParent (AICamera13);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar14==true){
			Arrow.gameObject.transform.SetParent (AICamera14);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar15==true){
			Arrow.gameObject.transform.SetParent (AICamera15);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar16==true){
			Arrow.gameObject.transform.SetParent (AICamera16);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}
		if(GUIControls.DrivingCar17==true){
			Arrow.gameObject.transform.SetParent (AICamera17);
			Arrow.gameObject.transform.localPosition=new Vector3(0,0.3f,0.55f);
			DrivingAnyCar=true;
		}


		// Each pair of checks splits on a progress flag. For example, the arrow points at Person
		// until ObjectPickup.PickedUpPerson, then at Mission3FinishPoint, which is also activated
		// then.
		if(MissionsCompleting==true){
			GameText.alignment=TextAnchor.MiddleCenter;

			if(CompletingMission1==true && ObjectPickup.ObjectPickedUp==false){
				Arrow.transform.LookAt (Mission1Box);
			}
			if(CompletingMission2==true && GUIControls.DrivingCar3==false){
				Arrow.transform.LookAt (PoliceCar);
			}
			if(CompletingMission3==true && ObjectPickup.PickedUpPerson==false){
				Arrow.transform.LookAt (Person);
			}
			if(CompletingMission3==true && ObjectPickup.PickedUpPerson==true){
				Mission3FinishPoint.gameObject.SetActive (true);
				Arrow.transform.LookAt (Mission3FinishPoint);
			}

			if(CompletingMission4==true && GUIControls.DrivingBuggy==false){
				Arrow.transform.LookAt (Buggy);
			}
			if(CompletingMission4==true && GUIControls.DrivingBuggy==true){
				Mission4FinishPoint.gameObject.SetActive (true);
				Arrow.transform.LookAt (Mission4FinishPoint);
			}

			if(CompletingMission5==true && ObjectPickup.PickedUpBomb==false){
				Arrow.transform.LookAt (Mission5Satchel);
			}
			if(CompletingMission5==true && ObjectPickup.PickedUpBomb==true){
				Arrow.transform.LookAt (Mission5Car);
			}
			if(CompletingMission1x==true && SaveGameScript.SavedInHouse2==false){
				Arrow.transform.LookAt (House);
			}


			// The four garage cases cover every combination of EnteredGarage and BoughtCar1: the
			// garage entrance, then the car to buy, then the exit, then Mission7Car once the car
			// is bought and the player is outside.
			if(CompletingMission2x==true && GarageScript.EnteredGarage==false && SaveGameScript.BoughtCar1==false){
				Arrow.transform.LookAt (GarageEnter);
			}
			if(CompletingMission2x==true && GarageScript.EnteredGarage==true && SaveGameScript.BoughtCar1==false){
				Arrow.transform.LookAt (BuyCar1);
			}
			if(CompletingMission2x==true && GarageScript.EnteredGarage==true && SaveGameScript.BoughtCar1==true){
				Arrow.transform.LookAt (GarageExit);
			}
			if(CompletingMission2x==true && GarageScript.EnteredGarage==false && SaveGameScript.BoughtCar1==true){
				Arrow.transform.LookAt (Mission7Car);
			}
			// In the stunt mission the arrow points at Mission7Car until DrivingCar15 is true,
			// then at the stunt entrance, then at the stunt once StuntsPay.Entered is set.
			if(CompletingMission3x==true && GUIControls.DrivingCar15==false && StuntsPay.Entered==false){
				Arrow.transform.LookAt (Mission7Car);
			}
			if(CompletingMission3x==true && GUIControls.DrivingCar15==true && StuntsPay.Entered==false){
				Arrow.transform.LookAt (StuntEnter);
			}
			if(CompletingMission3x==true && GUIControls.DrivingCar15==true && StuntsPay.Entered==true){
				Arrow.transform.LookAt (Mission8Stunt);
			}
		}

		if(StartCountdown==true){
			TextCountdown -= Time.deltaTime ;
		}

		// For example, MissionTime 299.54 is shown as "Time: 299.5s", since F1 keeps one decimal.
		if(StartMissionCountdown==true){
			MissionTime -= Time.deltaTime;
			TimeLeftText.text= "Time: " + MissionTime.ToString("F1") +"s";
		}
		if(StartCompletionCountdown==true){
			CompletionCountdown-=Time.deltaTime;
		}
		

		// Putting the countdown back to its default of 4 leaves it ready for the next message that
		// starts it.
		if(TextCountdown<=0){
			TextCountdown = 4;
			GameText.enabled = false;
			StartCountdown = false;
		}

		// On failure the marker becomes visible and collidable again and every in-progress flag is
		// cleared. "Mission Failed" stays up until CompletionCountdown runs out. Completed flags
		// are left untouched, so re-entering the marker offers the same mission.
		if(MissionTime<=0 && MissionsCompleting==true){
			GameOver=true;
			GameText.enabled=true;
			GameText.text="Mission Failed";
			StartCompletionCountdown=true;
			StartMissionCountdown=false;
			MissionTime=300;
			Arrow.SetActive(false);
			TimeLeftText.enabled=false;

			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.GetComponent<CapsuleCollider>().enabled=true;
			MissionsCompleting=false;
			
			CompletingMission1=false;
			CompletingMission2=false;
			CompletingMission3=false;
			CompletingMission4=false;
			CompletingMission5=false;
			CompletingMission1x=false;
			CompletingMission2x=false;
			CompletingMission3x=false;
			ObjectPickup.PickedUpPerson=false;



		}

		// This also clears ObjectPickup.CanStartCompletionCountdown, which ends the reward block
		// further down.
		if(CompletionCountdown<=0){
			GameText.enabled=false;
			CompletionCountdown=3;
			StartCompletionCountdown=false;
			ObjectPickup.CanStartCompletionCountdown=false;

		}
		

		// For example, entry sets TextCountdown to 4, and one second later it reaches 3. The
		// marker then hides and stays hidden until a completion or failure path turns it back on.
		if(TextCountdown<=3 && MissionsCompleting==true)
		{
			gameObject.GetComponent<MeshRenderer>().enabled=false;
			gameObject.GetComponent<CapsuleCollider>().enabled=false;


		}

		// For the box mission, once the box is picked up the finish point is shown and aimed at
		// until ObjectPickup reports it was entered.
		if(ObjectPickup.ObjectPickedUp==true && ObjectPickup.EnteredFinish==false && MissionsCompleting==true && CompletingMission1==true){
			FinishPoint.gameObject.SetActive(true);
			Arrow.gameObject.transform.LookAt(FinishPoint);
		}

		// ObjectPickup.StartPickupCountdown works as a one-shot signal: each message block that
		// reacts to it clears it, so the message shows once per pickup.
		if(ObjectPickup.StartPickupCountdown==true && CompletingMission1==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="You picked up the box. Now deliver it to its destination.";
			ObjectPickup.StartPickupCountdown = false;
			TextCountdown = 3 ;
		}

		// The person counts as picked up only from a vehicle. On foot, ObjectPickup raises
		// PickedUpPersonButNoCar instead, and that flag is cleared after the warning so the
		// warning shows once.
		if(ObjectPickup.StartPickupCountdown==true && CompletingMission3==true && DrivingAnyCar==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="You picked up the man. Now take him to the mountains";
			ObjectPickup.StartPickupCountdown = false;
			TextCountdown = 3 ;
		}
		if(CompletingMission3==true && DrivingAnyCar==false && ObjectPickup.PickedUpPersonButNoCar==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="You must get a vehicle to pick him up.";
			ObjectPickup.PickedUpPersonButNoCar=false;
			TextCountdown = 3 ;
		}





		// EnteredBuggy switches between the two messages: getting in sets it and getting out
		// clears it, so each message shows once per change.
		if(CompletingMission4==true && GUIControls.DrivingBuggy==true && EnteredBuggy==false)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="Now drive the buggy to the city.";
			EnteredBuggy=true;
			TextCountdown = 3 ;
		}
		if(EnteredBuggy==true && GUIControls.DrivingBuggy==false && CompletingMission4==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="Get Back in the buggy.";
			EnteredBuggy=false;
			TextCountdown = 3 ;
		}

		// Picking up the satchel also activates the target car, which the arrow aims at from then
		// on.
		if(CompletingMission5==true && ObjectPickup.StartPickupCountdown==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="You picked up the bomb. Now set it up under the car.";
			ObjectPickup.StartPickupCountdown = false;
			TextCountdown = 3 ;
			Mission5Car.gameObject.SetActive(true);
		}

		// CarEnterExit.StartTextCountdown is cleared here, so this hint shows once each time that
		// script raises it, for two seconds.
		if(CompletingMission5==true && CarEnterExit.InDangerZone==true && CarEnterExit.InBombZone==false && CarEnterExit.StartTextCountdown==true && ObjectPickup.PickedUpBomb==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="Go near the car and tap the button to set the bomb.";
			CarEnterExit.StartTextCountdown=false;
			TextCountdown = 2 ;
		}

		// This block repeats every frame while the player is in the danger zone with the bomb set,
		// resetting TextCountdown to 1 each time, so the text stays up. After leaving the zone it
		// disappears one second later.
		if(CompletingMission5==true && CarEnterExit.InDangerZone==true && SetBomb==true)
		{
			StartCountdown = true;
			GameText.enabled=true;
			GameText.text="Get away from the car and tap the button to detonate the bomb.";
			CarEnterExit.StartTextCountdown=false;
			TextCountdown = 1 ;
			Arrow.gameObject.SetActive(false);
			Mission5BombInHand.SetActive(false);
		}



		// ObjectPickup signals a finished mission here; rewards are added to
		// GUIControls.TotalCoins for each mission that is still flagged as active at this point,
		// the police-car mission only while the police car is driven.
		if(ObjectPickup.CanStartCompletionCountdown == true){
			StartCompletionCountdown = true;
			Arrow.SetActive(false);
			TimeLeftText.enabled=false;
			MissionTime=300;
			TextCountdown=1.5f;
			

			// The box mission, the police-car mission and the person mission show the reward for
			// 1.5 seconds. The longer buggy message gets 3 seconds.
			if(CompletingMission1==true || (CompletingMission2 == true && DrivingPoliceCar==true) || CompletingMission3==true){
				GameText.enabled = true;
				GameText.text = "Mission Completed! +$5000";
				CompletionCountdown = 1.5f;
				GUIControls.TotalCoins += 5000;
			}
			if(CompletingMission4==true){
				GameText.enabled=true;
				GameText.text = "Mission Completed. +$5000 You can now find the buggy in the mountains.";
				GUIControls.TotalCoins += 5000;
				CompletionCountdown=3;
			
			}

		}
		// Completion of the building mission is read straight from SaveGameScript. This is one of
		// the completions written to PlayerPrefs here.
		if(SaveGameScript.SavedInHouse2==true && CompletingMission1x==true){
			CompletingMission1x=false;
			CompletedMission1x=true;
			GameText.enabled=true;
			GameText.text = "Mission Completed! Save the game to save the stats.";
			StartCompletionCountdown = true;
			CompletionCountdown = 3;
			Arrow.SetActive(false);
			TimeLeftText.enabled=false;
			MissionTime=300;
			TextCountdown=1.5f;
			MissionsCompleting=false;
			StartMissionCountdown=false;
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.GetComponent<CapsuleCollider>().enabled=true;
			PlayerPrefs.SetInt("CompletedMission1xInt",1);
		}
		// The garage mission completes only while the bought car is being driven (DrivingCar15).
		// TextCountdown ends at 1.5, because the later assignment wins.
		if(CompletingMission2x==true && SaveGameScript.BoughtCar1==true && GUIControls.DrivingCar15==true){ //Car1==Mission2x
			StartCountdown = true;
			GameText.enabled = true;
			GameText.text = "Mission Completed! +$5000";
			GUIControls.TotalCoins += 5000;
			Arrow.SetActive(false);
			TextCountdown=3;
			CompletingMission2x=false;
			CompletedMission2x=true;
			StartCompletionCountdown = true;
			CompletionCountdown = 1.5f;
			MissionTime=300;
			TextCountdown=1.5f;
			MissionsCompleting=false;
			StartMissionCountdown=false;
			TimeLeftText.enabled=false;
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.GetComponent<CapsuleCollider>().enabled=true;
		}
		// Any of the three StuntCoins payout flags counts as a finished stunt, and the mission
		// reward is a fixed 5000 whichever one fired.
		if(CompletingMission3x==true && StuntsPay.Entered==true ){
			if(StuntCoins.Add1500Coins==true || StuntCoins.Add1000Coins==true || StuntCoins.Add500Coins==true){
				StartCountdown = true;
				GameText.enabled = true;
				GameText.text = "Mission Completed! +$5000";
				GUIControls.TotalCoins += 5000;
				Arrow.SetActive(false);
				TextCountdown=3;
				CompletingMission3x=false;
				CompletedMission3x=true;
				StartCompletionCountdown = true;
				CompletionCountdown = 1.5f;
				MissionTime=300;
				TextCountdown=1.5f;
				MissionsCompleting=false;
				StartMissionCountdown=false;
				TimeLeftText.enabled=false;
				gameObject.GetComponent<MeshRenderer>().enabled=true;
				gameObject.GetComponent<CapsuleCollider>().enabled=true;
			}
		}




		// Detonation ends the bomb mission and keeps the closing text up for four seconds.
		if(BlowUpCar==true && CompletingMission5==true){
			StartCompletionCountdown = true;
			Arrow.SetActive(false);
			TimeLeftText.enabled=false;
			MissionTime=300;
			GameText.enabled = true;
			GameText.text = "Mission Completed.Thank you for playing!";
			CompletedMission5=true;
			CompletingMission5=false;
			MissionsCompleting=false;
			StartMissionCountdown=false;
			TextCountdown = 4;
			CompletionCountdown=4;
		}

		// ObjectPickup.EnteredFinish is consumed here. The marker returns and the running mission
		// is marked completed, with its finish point hidden. The police-car mission completes only
		// while DrivingPoliceCar is true; otherwise it stays flagged as in progress while
		// MissionsCompleting is false.
		if(ObjectPickup.EnteredFinish==true){
			gameObject.GetComponent<MeshRenderer>().enabled=true;
			gameObject.GetComponent<CapsuleCollider>().enabled=true;
			ObjectPickup.EnteredFinish=false;
			MissionsCompleting=false;
			StartMissionCountdown=false;

			if(CompletingMission1==true){
				MissionsCompleting=false;
				CompletedMission1=true;
				CompletingMission1=false;
				MissionTime=300;
				FinishPoint.gameObject.SetActive(false);
			}
			if(CompletingMission2==true && DrivingPoliceCar==true){
				MissionsCompleting=false;
				CompletedMission2=true;
				CompletingMission2=false;
				MissionTime=300;
				FinishPoint.gameObject.SetActive(false);
			}
			if(CompletingMission3==true){
				MissionsCompleting=false;
				CompletedMission3=true;
				CompletingMission3=false;
				MissionTime=300;
				Mission3FinishPoint.gameObject.SetActive(false);
			}
			if(CompletingMission4==true){
				MissionsCompleting=false;
				CompletedMission4=true;
				CompletingMission4=false;
				MissionTime=300;
				Mission4FinishPoint.gameObject.SetActive(false);
			}
			if(CompletingMission5==true){
				CompletingMission5=false;
				CompletedMission5=true;
				MissionTime=300;
			}
		}

		if(SaveGameScript.SavedInHouse2==true && CompletingMission1x==true){
			CompletingMission1x=false;
			CompletedMission1x=true;
			MissionTime=300;
			StartMissionCountdown=false;
			PlayerPrefs.SetInt("CompletedMission1xInt",1);
		}

		// Keeps the police-car mission live every frame: the arrow and timer stay on. Once
		// DrivingCar3 is true, the finish point appears and the arrow turns to it, overriding the
		// PoliceCar aim above.
		if(CompletingMission2==true && MissionsCompleting==true){
			Arrow.gameObject.SetActive(true);
			StartMissionCountdown=true;
			CompletingMission1=false;
			CompletingMission2=true;

			if(GUIControls.DrivingCar3==true){
				Arrow.gameObject.SetActive(true);
				FinishPoint.gameObject.SetActive(true);
				Arrow.gameObject.transform.LookAt(FinishPoint);
			}
		}

		// The bomb button appears in the bomb zone while the bomb is carried, and is hidden
		// outside the danger zone until SetBomb. After that it stays enabled, so the detonating
		// tap, which must happen outside the zone, can land.
		if(CompletingMission5==true && CarEnterExit.InBombZone==true && ObjectPickup.PickedUpBomb==true){
			BlowBomb.enabled=true;
		}
		if(CompletingMission5==true && CarEnterExit.InDangerZone==false && SetBomb==false){
			BlowBomb.enabled=false;
		}
	}
	/// <summary>
	/// Starts a mission when the player walks in on foot and none is running. The blocks test
	/// completed flags in a fixed order and none of them changes a completed flag, so when several
	/// match, the later one overwrites the text and the in-progress flags.
	/// </summary>
	void OnTriggerEnter(Collider Player){

		if(Player.tag == "Player" && MissionsCompleting==false && DrivingAnyCar==false){
			MissionsCompleting = true;
			StartCountdown = true;
			GameText.enabled = true;
			StartMissionCountdown=true;
			TimeLeftText.enabled=true;
			GameOver=false;

			// The box mission shows the box and its red pickup point. Each mission block sets
			// TextCountdown to 4, so its intro stays up four seconds.
			if(CompletedMission1==false){
				Mission1Box.gameObject.SetActive(true);
				Mission1PointRed.gameObject.SetActive(true);
				GameText.text = "Mission 1: Get the box and\ntake it to its destination.";
				CompletingMission1=true;
				CompletingMission2 = false;
				CompletingMission3=false;
				CompletingMission4=false;
				CompletingMission5=false;
				CompletingMission1x=false;
				CompletingMission2x=false;
				CompletingMission3x=false;
				Arrow.gameObject.SetActive(true);
				TextCountdown=4;
			}
			if(CompletedMission1==true && CompletedMission1x==false){
				GameText.text = "Mission 2: Buy a building and save a game there.";
				CompletingMission1x=true;
				CompletingMission1 = false;
				CompletingMission2 = false;
				CompletingMission3=false;
				CompletingMission4=false;
				CompletingMission5=false;
				CompletingMission2x=false;
				CompletingMission3x=false;
				Arrow.gameObject.SetActive(true);
				TextCountdown=4;
			}
			if(CompletedMission1==true && CompletedMission1x==true && CompletedMission2==false){
				GameText.text = "Mission 3: Find and steal a police car and bring it back here.";
				CompletingMission2=true;
				CompletingMission1 = false;
				CompletingMission3=false;
				CompletingMission4=false;
				CompletingMission5=false;
				CompletingMission1x=false;
				CompletingMission2x=false;
				CompletingMission3x=false;
				StartMissionCountdown=true;
				Arrow.gameObject.SetActive(true);
				TextCountdown=4;
			}
			if(CompletedMission1==true && CompletedMission1x==true && CompletedMission2==true && CompletedMission2x==false){
				GameText.text = "Mission 4: Buy a car from the garage.";
				CompletingMission2x=true;
				CompletingMission2 = false;
				CompletingMission1 = false;
				CompletingMission3=false;
				CompletingMission4=false;
				CompletingMission5=false;
				CompletingMission1x=false;
				CompletingMission3x=false;
				StartMissionCountdown=true;
				Arrow.gameObject.SetActive(true);
				TextCountdown=4;
			}
			if(CompletedMission1==true && CompletedMission1x==true && CompletedMission2==true && CompletedMission2x==true && CompletedMission3x==false ){
				GameText.text = "Mission 5: Get a car and complete a stunt.";
				CompletingMission3x=true;
				CompletingMission2 = false;
				CompletingMission1 = false;
				CompletingMission3=false;
				CompletingMission4=false;
				CompletingMission5=false;
				CompletingMission1x=false;
				CompletingMission2x=false;
				StartMissionCountdown=true;
				Arrow.gameObject.SetActive(true);
				TextCountdown=4;
			}
				


			// The person mission activates the pickup point and the person, whom the arrow then
			// aims at.
			if(CompletedMission1==true && CompletedMission1x==true && CompletedMission2==true && CompletedMission2x==true && CompletedMission3x==true && CompletedMission3==false){
				GameText.text = "Mission 5: Pick up the person and take him to the mountains.";
				CompletingMission3=true;
				CompletingMission1 = false;
				CompletingMission2 = false;
				CompletingMission4=false;
				CompletingMission5=false;
				CompletingMission1x=false;
				CompletingMission2x=false;
				CompletingMission3x=false;
				Mission3PickUpPoint.SetActive(true);
				Person.gameObject.SetActive(true);
				TextCountdown=4;
				Arrow.gameObject.SetActive(true);
			}




			if(CompletedMission1==true && CompletedMission1x==true && CompletedMission2==true &&  CompletedMission3==true && CompletedMission4==false){
				GameText.text = "Mission 6: Find the buggy in the mountains so it can be yours.";
				CompletingMission4=true;
				CompletingMission1 = false;
				CompletingMission2 = false;
				CompletingMission3=false;
				CompletingMission5=false;
				CompletingMission1x=false;
				CompletingMission2x=false;
				CompletingMission3x=false;
				Buggy.gameObject.SetActive(true);
				Arrow.gameObject.SetActive(true);
				TextCountdown=4;
			}



			if(CompletedMission1==true  && CompletedMission1x==true && CompletedMission2==true && CompletedMission3==true && CompletedMission4==true && CompletedMission5==false){
				GameText.text = "Mission 7: Pick up the bomb and set it up under a car.";
				CompletingMission5=true;
				CompletingMission1 = false;
				CompletingMission2 = false;
				CompletingMission3=false;
				CompletingMission4=false;
				CompletingMission1x=false;
				CompletingMission2x=false;
				CompletingMission3x=false;
				Arrow.gameObject.SetActive(true);
				// The bomb mission shows the satchel and its pickup point; the target car stays
				// hidden until the satchel is picked up.
				Mission5PickUpPoint.gameObject.SetActive(true);
				Mission5Satchel.gameObject.SetActive(true);
				TextCountdown=4;
			}

		}
		// Entering while in a vehicle only shows a prompt, and OnTriggerExit hides it again.
		if(Player.tag == "Player" && DrivingAnyCar==true){
			GameText.enabled=true;
			GameText.text="Step out of the vehicle to complete missions";
		}



		// Re-entering with the box in hand restarts the text countdown, so the current message
		// hides once TextCountdown runs out.
		if(Player.tag == "Player" &&  ObjectPickup.ObjectPickedUp==true)
		{
			StartCountdown = true;
		}
	}
	/// <summary>
	/// On exit, only the vehicle prompt is hidden; messages shown on foot run out on their own
	/// countdown.
	/// </summary>
	void OnTriggerExit(Collider Player){
		
		if(Player.tag == "Player" && DrivingAnyCar==true){
			GameText.enabled=false;
		}
	}


}
