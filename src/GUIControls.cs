/*
 * Runs the in-game touch interface of a driving game: a pause menu with graphics and
 * control-scheme screens, a three-step camera zoom cycle, a jump button, a coin readout, a timed
 * ad schedule, and getting the player into and out of a truck, a buggy and 17 cars. All the work
 * happens in Update, which loops over every touch each frame and hit-tests a fixed sequence of
 * GUITexture buttons. Public static flags such as PlayerOnly, VehicleControlling, GamePaused and
 * OptionsOpen are the shared state, and each handler reads the flags left by the handlers before
 * it. Those statics survive scene loads, which is why Start resets most of them and the restart
 * and quit handlers clear mission flags on CompleteMissions. Entering a vehicle reads zone and
 * permission flags from CarEnterExit, hides the player, parents it under the vehicle and hands
 * input to that vehicle's CarControllerV2 and camera; getting out reverses this at the vehicle's
 * get-out position.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects the public scene references below to be assigned in the Inspector, because Start and
/// Update use them directly on every frame and every tap.
/// </summary>
public class GUIControls : MonoBehaviour {
	
	/// <summary>
	/// Character object that is deactivated while driving and parented to the driven vehicle at
	/// local position zero. On exit it is unparented, set to identity rotation and moved to that
	/// vehicle's get-out position.
	/// </summary>
	public GameObject Player;
	public Transform Vehicle;
	
	/// <summary>
	/// Truck the player can drive. Start disables its CarControllerV2 so it ignores input until the
	/// player enters through the truck branch of the SwitchVehicle handler. Its root and collider
	/// tags become "PlayerCar" on entry, and its root tag becomes "Player" on exit.
	/// </summary>
	public GameObject TruckCab;
	public GameObject TruckTrailer;
	
	/// <summary>
	/// Object that follows the player: inactive while on foot and active while driving, as Update
	/// syncs it from PlayerOnly every frame. It is parented to the driven vehicle with the
	/// vehicle's rotation, and on exit is parented back to Player and snapped to its position and
	/// rotation.
	/// </summary>
	public GameObject PlayerArea;
	
	/// <summary>
	/// True while the player is on foot. Like every static flag here it keeps its value across
	/// scene loads, so Start sets it back to true; entering a vehicle clears it and getting out
	/// sets it again.
	/// </summary>
	public static bool PlayerOnly = true;

	/// <summary>
	/// The enter handler sets the flag for the vehicle just entered, and that vehicle's exit block
	/// clears it. The exit handler tests these flags to decide which vehicle the player is leaving,
	/// so exactly the entered vehicle's flag must be true while driving.
	/// </summary>
	public static bool DrivingTruck;
	public static bool DrivingBuggy;
	public static bool DrivingCar1;
	public static bool DrivingCar2;
	public static bool DrivingCar3;
	public static bool DrivingCar4;
	public static bool DrivingCar5;
	public static bool DrivingCar6;
	public static bool DrivingCar7;
	public static bool DrivingCar8;
	public static bool DrivingCar9;
	public static bool DrivingCar10;
	public static bool DrivingCar11;
	public static bool DrivingCar12;
	public static bool DrivingCar13;
	public static bool DrivingCar14;
	public static bool DrivingCar15;
	public static bool DrivingCar16;
	public static bool DrivingCar17;

	/// <summary>
	/// Set when the matching vehicle is entered. Nothing in this class clears them, so once set
	/// they stay true for as long as the static values live.
	/// </summary>
	public static bool DroveTruck;
	public static bool DroveBuggy;
	public static bool DroveCar1;
	public static bool DroveCar2;
	public static bool DroveCar3;
	public static bool DroveCar4;
	public static bool DroveCar5;
	public static bool DroveCar6;
	public static bool DroveCar7;
	public static bool DroveCar8;
	public static bool DroveCar9;
	public static bool DroveCar10;
	public static bool DroveCar11;
	public static bool DroveCar12;
	public static bool DroveCar13;
	public static bool DroveCar14;
	public static bool DroveCar15;
	public static bool DroveCar16;
	public static bool DroveCar17;
	
	/// <summary>
	/// Opposite pair kept in step with PlayerOnly. PlayerControlling gates the enter handler and
	/// VehicleControlling gates the exit handler, so a tap on SwitchVehicle goes one way only.
	/// Resume and the control-option handlers also read VehicleControlling to decide which HUD to
	/// show.
	/// </summary>
	public static bool PlayerControlling;
	public static bool VehicleControlling;
	
	/// <summary>
	/// TruckCamera and BuggyCamera, with their AudioListeners, are enabled only while that vehicle
	/// is driven. PlayerCamera is not switched on or off here; only its CameraOrbit distance is
	/// changed, by the ChangeCam cycle.
	/// </summary>
	public Camera PlayerCamera;
	public Camera TruckCamera;
	public Camera BuggyCamera;
	
	/// <summary>
	/// Filled in Start from objects tagged "CarCamera". FindGameObjectsWithTag returns only objects
	/// active at that moment, so a camera activated later is not in the array and keeps its own
	/// distance and height when ChangeCam is tapped.
	/// </summary>
	public GameObject[] CarCameras;
	
	/// <summary>
	/// Only the transform position of each of these is read, when leaving the matching vehicle; the
	/// player is placed there with an upright, identity rotation.
	/// </summary>
	public GameObject TruckGetOutPosition;
	public GameObject BuggyGetOutPosition;
	public GameObject Car1GetOutPosition;
	public GameObject Car2GetOutPosition;
	public GameObject Car3GetOutPosition;
	public GameObject Car4GetOutPosition;
	public GameObject Car5GetOutPosition;
	public GameObject Car6GetOutPosition;
	public GameObject Car7GetOutPosition;
	public GameObject Car8GetOutPosition;
	public GameObject Car9GetOutPosition;
	public GameObject Car10GetOutPosition;
	public GameObject Car11GetOutPosition;
	public GameObject Car12GetOutPosition;
	public GameObject Car13GetOutPosition;
	public GameObject Car14GetOutPosition;
	public GameObject Car15GetOutPosition;
	public GameObject Car16GetOutPosition;
	public GameObject Car17GetOutPosition;
	
	/// <summary>
	/// Buggy and Car1 to Car17 are the enterable vehicles. Each needs a CarControllerV2, a child
	/// BoxCollider and a child AudioSource, because the enter, exit and control-option handlers
	/// fetch and use these directly.
	/// </summary>
	public GameObject Buggy;
	
	public GameObject Car1;
	public GameObject Car2;
	public GameObject Car3;
	public GameObject Car4;
	public GameObject Car5;
	public GameObject Car6;
	public GameObject Car7;
	public GameObject Car8;
	public GameObject Car9;
	public GameObject Car10;
	public GameObject Car11;
	public GameObject Car12;
	public GameObject Car13;
	public GameObject Car14;
	public GameObject Car15;
	public GameObject Car16;
	public GameObject Car17;
	
	/// <summary>
	/// Driving cameras for Car1 to Car17. Entering cars 1 to 14 enables that car's camera and
	/// disables cameras 1 to 14 for the others; entering cars 15 to 17 enables only its own camera.
	/// Getting out disables the car's camera and its AudioListener.
	/// </summary>
	public Camera AICamera1;
	public Camera AICamera2;
	public Camera AICamera3;
	public Camera AICamera4;
	public Camera AICamera5;
	public Camera AICamera6;
	public Camera AICamera7;
	public Camera AICamera8;
	public Camera AICamera9;
	public Camera AICamera10;
	public Camera AICamera11;
	public Camera AICamera12;
	public Camera AICamera13;
	public Camera AICamera14;
	public Camera AICamera15;
	public Camera AICamera16;
	public Camera AICamera17;

	/// <summary>
	/// On-foot HUD, shown when the player gets out or resumes on foot, and hidden on entering a
	/// vehicle or opening the pause menu.
	/// </summary>
	public GameObject PlayerControls;
	
	/// <summary>
	/// PauseGameObject is hidden while the Graphics or Controls screen is open and shown again when
	/// resuming or going back. Graphics and Controls are those two sub-screens, both hidden in
	/// Start.
	/// </summary>
	public GameObject PauseGameObject;
	public GameObject Graphics;
	public GameObject Controls;
	
	/// <summary>
	/// PauseMenuGameObject is the pause menu itself. Canvas is the driving HUD: shown while a
	/// vehicle is controlled, hidden on foot and while the pause menu is open.
	/// </summary>
	public GameObject PauseMenuGameObject;
	public GameObject Canvas;

	/// <summary>
	/// In-game buttons. Every button in this class is a GUITexture tested with HitTest against the
	/// screen position of a touch in its Began phase.
	/// </summary>
	public GUITexture PauseButton;
	public GUITexture ChangeCam;
	public GUITexture JumpButton;
	public GUITexture SwitchVehicle;
	
	/// <summary>
	/// Pause menu buttons; each of their handlers acts only while GamePaused is true.
	/// </summary>
	public GUITexture PauseResume;
	public GUITexture PauseGraphics;
	public GUITexture PauseControls;
	public GUITexture PauseRestart;
	public GUITexture PauseQuit;
	
	/// <summary>
	/// Control-scheme screen buttons. Wheel, Touch, Tilt and Back act only while OptionsOpen is
	/// true and GamePaused is false, which is the state the Controls button leaves.
	/// </summary>
	public GUITexture OptionsWheel;
	public GUITexture OptionsTouch;
	public GUITexture OptionsTilt;
	public GUITexture OptionsBack;

	/// <summary>
	/// Graphics screen buttons. The three quality buttons and Back act only while GraphicsOpen is
	/// true and GamePaused is false, the state the Graphics button leaves.
	/// </summary>
	public GUITexture GraphicsLow;
	public GUITexture GraphicsMedium;
	public GUITexture GraphicsHigh;
	public GUITexture GraphicsBack;

	/// <summary>
	/// Menu state. Playing: GamePaused, OptionsOpen and GraphicsOpen all false. Pause menu:
	/// GamePaused true. Controls screen: OptionsOpen true with GamePaused false. Graphics screen:
	/// GraphicsOpen true with GamePaused false. Because both sub-screens clear GamePaused,
	/// GamePaused being false does not by itself mean gameplay is running; handlers that must act
	/// only in gameplay also test OptionsOpen.
	/// </summary>
	public static bool GamePaused;
	public static bool PausePositionMoved;
	public static bool GraphicsOpen;
	public static bool OptionsOpen;
	
	/// <summary>
	/// PlayerWon is reset to false in Start; neither flag is otherwise read or written in this
	/// class.
	/// </summary>
	public static bool PlayerLost;
	public static bool PlayerWon;
	
	public static bool usingFrontCam;
	public static bool usingSideCam;
	public static bool usingBackCam;

	public static bool GameRestarted;
	
	/// <summary>
	/// Control scheme flags. The Wheel, Touch and Tilt option handlers each set one of the three
	/// and clear the other two. While driving, Update sets UsingTouchControls whenever all three
	/// are false, so touch is the default scheme.
	/// </summary>
	public static bool UsingWheelControls;
	public static bool UsingTouchControls;
	public static bool UsingTiltControls;
	public static bool ResumeWheelControls;
	
	/// <summary>
	/// Camera zoom state, one true at a time. Start picks normal; each ChangeCam tap moves normal
	/// to far, far to close, and close back to normal.
	/// </summary>
	public static bool UsingNormalCamera;
	public static bool UsingFarCamera;
	public static bool UsingCloseCamera;

	/// <summary>
	/// Coin balance shown in CoinsText. Being static, it carries over between scene loads. Start
	/// clamps it to the range 0 to 10,000,000, but the Q and E keys change it in Update without a
	/// clamp, so it can leave that range until the next Start.
	/// </summary>
	public static int TotalCoins = 10000;
	
	/// <summary>
	/// Seconds of scaled game time since this scene's Start, compared against the ad schedule in
	/// Update. It does not advance while Time.timeScale is 0.
	/// </summary>
	public float AdsTimer;

	/// <summary>
	/// fingerId of the touch that pressed Jump, so the release can be matched to that finger even
	/// when other fingers are on the screen. It starts at 0.
	/// </summary>
	int JumpFingerId;
	
	/// <summary>
	/// Receives "$" followed by TotalCoins every frame, aligned to the upper right by Start.
	/// </summary>
	public Text CoinsText;
	
	public TextAnchor Alignment;

	// Use this for initialization
	void Start () {
		
		// Time.timeScale is global and keeps its value across scene loads. The pause menu sets it
		// to 0 and restart reloads the scene without restoring it, so this reset is what lets a
		// reloaded scene run.
		Time.timeScale = 1;

		// Both sub-screens start hidden; the pause menu's Graphics and Controls buttons open them.
		Graphics.SetActive(false);
		Controls.SetActive(false);
		
		Canvas.SetActive(true);
		
		PlayerWon = false;
		
		// The truck ignores input until the player enters it; the enter handler turns this
		// controller back on.
		TruckCab.GetComponent<CarControllerV2> ().enabled = false;

		// The ad schedule in Update counts from this moment.
		AdsTimer = 0;

		// Canvas, the driving HUD, ends inactive here because the player begins on foot; the enter
		// handler shows it again.
		Canvas.SetActive(false);

		// Begins on foot, so the enter half of the SwitchVehicle logic is the one armed and
		// PlayerArea stays hidden.
		PlayerOnly = true;
		PlayerControlling = true;
		VehicleControlling = false;
		PlayerArea.SetActive(false);
		
		// The ChangeCam handler iterates this array on every tap; if no tagged camera is active at
		// this moment the array is empty.
		CarCameras = GameObject.FindGameObjectsWithTag("CarCamera");

		// Normal zoom is the starting point of the ChangeCam cycle. The CarCamera and CameraOrbit
		// distances themselves are not set here, so they keep the values the scene gives them
		// until the first tap.
		UsingNormalCamera = true;
		UsingFarCamera = false;
		UsingCloseCamera = false;

		// Only GraphicsOpen is reset here; GamePaused and OptionsOpen are cleared by the restart
		// and quit handlers before they load a scene.
		GraphicsOpen = false;

		CoinsText.alignment = TextAnchor.UpperRight;
		CoinsText.enabled = true;

		// For example, 12,500,000 becomes 10,000,000 and -20000 becomes 0; a value already in
		// range, such as the starting 10000, is unchanged.
		TotalCoins = Mathf.Clamp (TotalCoins, 0, 10000000);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Rebuilt every frame from the int, with no digit grouping: 10000 shows as "$10000" and a
		// negative balance such as -10000 shows as "$-10000".
		CoinsText.text = "$" + TotalCoins;
		
		// Keyboard keys act on every frame they are held, not once per press. Holding F deletes
		// all saved PlayerPrefs, G marks mission 1 complete and sets time to double speed, and Q
		// or E add or subtract 10000 coins per frame; holding Q for 30 frames adds 300,000.
		if (Input.GetKey(KeyCode.F)) {
			PlayerPrefs.DeleteAll();
		}
		
		if (Input.GetKey(KeyCode.G)) {
			CompleteMissions.CompletedMission1 = true;
			Time.timeScale = 2;
		}
		
		if (Input.GetKey(KeyCode.Q)) {
			TotalCoins = TotalCoins + 10000;
		}
		
		if (Input.GetKey(KeyCode.E)) {
			TotalCoins = TotalCoins - 10000;
		}
		
				// Copies PlayerOnly into PlayerArea's active state every frame, so a change to
				// PlayerOnly shows up here on the next frame.
				if (PlayerOnly == true) {
					PlayerArea.SetActive(false);
				} else {
					PlayerArea.SetActive(true);
				}

				// The SwitchVehicle button is shown only while CarEnterExit.ShowEnterExitButton is
				// true; these two checks copy that flag into the button every frame.
				if (CarEnterExit.ShowEnterExitButton == true) {
					SwitchVehicle.enabled = true;
				}
				
				if (CarEnterExit.ShowEnterExitButton == false) {
					SwitchVehicle.enabled = false;
		}

		// Uses scaled deltaTime, so the timer halts while the game is paused at timeScale 0 and
		// runs twice as fast after the G key sets timeScale to 2.
		AdsTimer = AdsTimer + Time.deltaTime;

		// Each ad fires in a 0.1-second window rather than at an exact instant, because a float
		// sum of frame times almost never equals 40.0 exactly. Every frame whose timer lands
		// inside the window makes the call; at 60 frames per second about six frames fall between
		// 40.0 and 40.1.
		if (AdsTimer >= 40.0f && AdsTimer <= 40.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		// At 120 seconds a UnityAds rewarded video is requested; if UnityAds.AdIsReady is false
		// straight after the request, an interstitial is shown instead.
		if (AdsTimer >= 120.0f && AdsTimer <= 120.1f) {
			UnityAds.RewardedVideo.ShowAd();
			if (!UnityAds.AdIsReady) {
				AdmobVNTIS_Interstitial._showInterstitialImmediately();
			}
		}

		// The remaining interstitials come at 250 and 400 seconds and then every 120 seconds: 520,
		// 640, and so on up to 2080. After 2080 seconds this timer schedules no more ads.
		if (AdsTimer >= 250.0f && AdsTimer <= 250.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 400.0f && AdsTimer <= 400.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 520.0f && AdsTimer <= 520.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 640.0f && AdsTimer <= 640.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 760.0f && AdsTimer <= 760.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 880.0f && AdsTimer <= 880.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1000.0f && AdsTimer <= 1000.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1120.0f && AdsTimer <= 1120.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1240.0f && AdsTimer <= 1240.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1360.0f && AdsTimer <= 1360.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1480.0f && AdsTimer <= 1480.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1600.0f && AdsTimer <= 1600.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1720.0f && AdsTimer <= 1720.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1840.0f && AdsTimer <= 1840.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 1960.0f && AdsTimer <= 1960.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}

		if (AdsTimer >= 2080.0f && AdsTimer <= 2080.1f) {
			AdmobVNTIS_Interstitial._showInterstitialImmediately();
		}
		
		// While driving with no scheme chosen, touch steering becomes the default flag. This sets
		// only the static flag; the vehicles' CarControllerV2 steering fields are changed solely
		// by the option buttons.
		if (PlayerOnly == false) {
			if (UsingTiltControls == false && UsingWheelControls == false && UsingTouchControls == false) {
				UsingTouchControls = true;
			}
		}
		
		// Each touch runs through every handler below in order, and each handler sees flags
		// changed by earlier handlers in the same pass. Moving a button or reordering handlers can
		// therefore change what a single tap does. Apart from the jump release, only touches in
		// the Began phase act on buttons.
		for (int i = 0; i < Input.touchCount; i++) {
		
			// Jump is pressed when a touch begins on the button. It is released when that touch
			// ends, on the button or off it.
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(JumpButton.HitTest(Input.GetTouch(i).position))
				{
					UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonDown("Jump");
					// Stored so that the end-phase check below releases Jump for this finger; a
					// second finger pressing Jump replaces the stored id.
					JumpFingerId = Input.GetTouch(i).fingerId;
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if(Input.GetTouch(i).fingerId == JumpFingerId)
				{
					UnitySampleAssets.CrossPlatformInput.CrossPlatformInputManager.SetButtonUp("Jump");
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Pause opens only from gameplay, with both OptionsOpen and GamePaused false. Both
				// HUDs are hidden, time and audio freeze, and GamePaused arms the pause menu
				// buttons.
				if(PauseButton.HitTest(Input.GetTouch(i).position))
				{
					if(OptionsOpen == false)
					{
						if(GamePaused == false)
						{
							PauseMenuGameObject.SetActive(true);
							Canvas.SetActive(false);
							PlayerControls.SetActive(false);
							Time.timeScale = 0;
							GamePaused = true;
							OptionsOpen = false;
							AudioListener.pause = true;
							// An interstitial is requested every time the pause menu opens.
							AdmobVNTIS_Interstitial._showInterstitialImmediately();
						}				
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Resume restores the HUD for the current mode: the driving Canvas when a vehicle
				// is controlled, otherwise PlayerControls when on foot. PauseGameObject is
				// reactivated because the sub-screens hide it, and time returns to normal speed.
				if(PauseResume.HitTest(Input.GetTouch(i).position))
				{
					if(GamePaused == true)
					{
						if(VehicleControlling == true)
						{
							Canvas.SetActive(true);
						} else {
							if(PlayerOnly == true)
							{
								PlayerControls.SetActive(true);
							}							
						}
						AudioListener.pause = false;
						Time.timeScale = 1;
						GamePaused = false;
						OptionsOpen = false;
						PauseMenuGameObject.SetActive(false);
						PauseGameObject.SetActive(true);
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Moves from the pause menu to the Graphics screen. Clearing GamePaused and
				// setting GraphicsOpen is what arms the quality and Graphics Back buttons; time
				// and audio stay frozen.
				if(PauseGraphics.HitTest(Input.GetTouch(i).position))
				{
					if(GamePaused == true)
					{
						Graphics.SetActive(true);
						Controls.SetActive(false);
						PauseMenuGameObject.SetActive(false);
						AudioListener.pause = true;
						Time.timeScale = 0;
						PauseGameObject.SetActive(false);
						GamePaused = false;
						GraphicsOpen = true;
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Moves from the pause menu to the Controls screen. Setting OptionsOpen and
				// clearing GamePaused arms the Wheel, Touch, Tilt and Back buttons and disarms the
				// pause menu buttons.
				if(PauseControls.HitTest(Input.GetTouch(i).position))
				{
					if(GamePaused == true)
					{
						Controls.SetActive(true);
						OptionsOpen = true;
						PauseMenuGameObject.SetActive(false);
						AudioListener.pause = true;
						Time.timeScale = 0;
						PauseGameObject.SetActive(false);
						GamePaused = false;
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Restart acts only from the pause menu itself, not from a sub-screen.
				if(PauseRestart.HitTest(Input.GetTouch(i).position))
				{
					if(GamePaused == true)
					{
						if(OptionsOpen == false)
						{
							GamePaused = false;
							// Static flags keep their values through the reload, so GamePaused,
							// OptionsOpen and the CompleteMissions flags are cleared here by hand;
							// the time scale is restored by Start in the reloaded scene.
							Application.LoadLevel (Application.loadedLevel);
							AudioListener.pause = false;
							OptionsOpen = false;
							CompleteMissions.MissionsCompleting = false;
							CompleteMissions.CompletingMission1 = false;
							CompleteMissions.CompletingMission2 = false;
							CompleteMissions.CompletingMission3 = false;
							CompleteMissions.CompletingMission4 = false;
							CompleteMissions.CompletingMission5 = false;
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Quit acts only from the pause menu itself, not from a sub-screen.
				if(PauseQuit.HitTest(Input.GetTouch(i).position))
				{
					if(GamePaused == true)
					{
						if(OptionsOpen == false)
						{
							GamePaused = false;
							CompleteMissions.MissionsCompleting = false;
							CompleteMissions.CompletingMission1 = false;
							CompleteMissions.CompletingMission2 = false;
							CompleteMissions.CompletingMission3 = false;
							CompleteMissions.CompletingMission4 = false;
							CompleteMissions.CompletingMission5 = false;
							// Loads the scene named "StartScreen"; the mission flags above are
							// cleared first because statics outlive the scene change.
							Application.LoadLevel("StartScreen");
							AudioListener.pause = false;
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(OptionsWheel.HitTest(Input.GetTouch(i).position))
				{
					if(OptionsOpen == true)	//Only allow changing options from the pause menu. Cnnot change options in game
					{
						if(GamePaused == false)
						{
							// The steering-wheel flag is set and the accelerometer flag below is
							// cleared on the truck, the buggy and all 17 cars.
							TruckCab.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Buggy.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car1.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car2.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car3.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car4.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car5.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car6.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car7.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car8.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car9.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car10.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car11.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car12.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car13.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car14.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car15.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car16.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							Car17.GetComponent<CarControllerV2> ().steeringWheelControl = true;
							
							TruckCab.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Buggy.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car1.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car2.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car3.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car4.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car5.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car6.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car7.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car8.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car9.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car10.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car11.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car12.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car13.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car14.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car15.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car16.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car17.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							
							// The static flags mirror the choice; exactly one of the three is true
							// after any option tap, and Update's default-to-touch check reads
							// them.
							UsingWheelControls = true;
							UsingTouchControls = false;
							UsingTiltControls = false;
							
							// Time and audio stay frozen while the Controls screen is open; only
							// Resume from the pause menu sets timeScale back to 1.
							Time.timeScale = 0;
							AudioListener.pause = true;
							
							// The HUD for the current mode is reactivated while the Controls
							// screen is still open; the options Back button does not hide it
							// again.
							if(VehicleControlling == true)
							{
								Canvas.SetActive(true);
							}
							else 
							{
								if(PlayerOnly == true)
								{
									PlayerControls.SetActive(true);
								}
							}
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(OptionsTouch.HitTest(Input.GetTouch(i).position))
				{
					if(OptionsOpen == true)	//Only allow changing options from the pause menu. Cnnot change options in game
					{
						if(GamePaused == false)
						{
							// Touch mode clears both the wheel and accelerometer flags on the truck,
							// the buggy and all 17 cars.
							TruckCab.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Buggy.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							
							Car1.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car2.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car3.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car4.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car5.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car6.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car7.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car8.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car9.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car10.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car11.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car12.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car13.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car14.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car15.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car16.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car17.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							
							TruckCab.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Buggy.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car1.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car2.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car3.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car4.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car5.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car6.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car7.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car8.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car9.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car10.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car11.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car12.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car13.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car14.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car15.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car16.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							Car17.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
							
							// Touch mode: both steering flags on every vehicle are now false, and
							// only UsingTouchControls is set.
							UsingTouchControls = true;
							UsingWheelControls = false;
							UsingTiltControls = false;
							
							Time.timeScale = 0;
							AudioListener.pause = true;
							
							if(VehicleControlling == true)
							{
								Canvas.SetActive(true);
							}
							else 
							{
								if(PlayerOnly == true)
								{
									PlayerControls.SetActive(true);
								}
							}
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(OptionsTilt.HitTest(Input.GetTouch(i).position))
				{
					if(OptionsOpen == true)	//Only allow changing options from the pause menu. Cnnot change options in game
					{
						if(GamePaused == false)
						{
							// Tilt mode sets the accelerometer flag and clears the wheel flag on the
							// truck, the buggy and all 17 cars.
							TruckCab.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Buggy.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							
							Car1.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car2.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car3.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car4.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car5.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car6.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car7.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car8.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car9.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car10.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car11.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car12.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car13.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car14.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car15.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car16.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							Car17.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
							
							TruckCab.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Buggy.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car1.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car2.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car3.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car4.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car5.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car6.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car7.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car8.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car9.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car10.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car11.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car12.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car13.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car14.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car15.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car16.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							Car17.GetComponent<CarControllerV2> ().steeringWheelControl = false;
							
							// Tilt mode: the accelerometer flag is on for every vehicle, and only
							// UsingTiltControls is set.
							UsingTiltControls = true;
							UsingTouchControls = false;
							UsingWheelControls = false;
							
							Time.timeScale = 0;
							AudioListener.pause = true;
							
							if(VehicleControlling == true)
							{
								Canvas.SetActive(true);
							}
							else 
							{
								if(PlayerOnly == true)
								{
									PlayerControls.SetActive(true);
								}
							}
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(OptionsBack.HitTest(Input.GetTouch(i).position))
				{
					// Going back from options restores the pause-menu state: GamePaused true and
					// OptionsOpen false. Time and audio stay paused.
					if(OptionsOpen == true)	//Going back from Options to the Pause menu
					{
						if(GamePaused == false)
						{
							AudioListener.pause = true;
							Controls.SetActive(false); 	//Go back to Pause menu if in options
							PauseGameObject.SetActive(true);
							// The pause and camera buttons are enabled again here, and the pause
							// menu is shown with GamePaused set, so Resume, Restart and Quit work
							// again.
							PauseButton.enabled = true;
							ChangeCam.enabled = true;
							Time.timeScale = 0;
							GamePaused = true;
							OptionsOpen = false;
							PauseMenuGameObject.SetActive(true);
						}
					}
				}
			}
			
			// Quality buttons act only on the Graphics screen; the time and audio lines keep the
			// game frozen while the screen stays open.
			if(Input.GetTouch(i).phase == TouchPhase.Began && GamePaused == false && GraphicsOpen == true)
			{
				if(GraphicsLow.HitTest(Input.GetTouch(i).position))
				{
					// Indexes 0, 1 and 2 select the first three entries of the project's quality
					// list; passing true also applies expensive changes such as anti-aliasing at
					// once. The else-if chain applies at most one level per touch.
					QualitySettings.SetQualityLevel(0, true);
					Time.timeScale = 0;
					AudioListener.pause = true;
				}
				else if(GraphicsMedium.HitTest(Input.GetTouch(i).position))
				{
					QualitySettings.SetQualityLevel(1, true);
					Time.timeScale = 0;
					AudioListener.pause = true;
				}
				else if(GraphicsHigh.HitTest(Input.GetTouch(i).position))
				{
					QualitySettings.SetQualityLevel(2, true);
					Time.timeScale = 0;
					AudioListener.pause = true;
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Graphics Back returns to the pause menu: the Graphics screen closes,
				// GraphicsOpen is cleared and GamePaused is set so the pause buttons work again.
				if(GraphicsBack.HitTest(Input.GetTouch(i).position))
				{
					if(GamePaused == false)
					{
						if(GraphicsOpen == true)
						{
							AudioListener.pause = false;
							Graphics.SetActive(false); 	//Go back to Pause menu if in options
							PauseGameObject.SetActive(true);
							PauseButton.enabled = true;
							ChangeCam.enabled = true;
							// Audio ends paused, matching the pause menu it returns to.
							AudioListener.pause = true;
							Time.timeScale = 0;
							GamePaused = true;
							OptionsOpen = false;
							PauseMenuGameObject.SetActive(true);
							GraphicsOpen = false;
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// ChangeCam advances the zoom by one step per tap, whether on foot or driving; the
				// else-if chain ensures only one step runs even though each step changes the flags
				// the next branch tests.
				if(ChangeCam.HitTest(Input.GetTouch(i).position))
				{
					if(UsingNormalCamera == true)
					{
						// The state flags are updated inside the loop, so with an empty CarCameras
						// array a tap changes nothing, not even the PlayerCamera orbit distance.
						foreach (GameObject carCamera in CarCameras)
						{
							// Normal to far: every car camera moves to distance 5.5 and height 3,
							// and the on-foot orbit distance becomes 2.5.
							carCamera.GetComponent<CarCamera>().distance = 5.5f;
							carCamera.GetComponent<CarCamera>().height = 3f;
							
							PlayerCamera.GetComponent<CameraOrbit>().Distance = 2.5f;
							
							UsingFarCamera = true;
							UsingNormalCamera = false;
							UsingCloseCamera = false;
						}
					}
					
					else if(UsingFarCamera == true)
					{
						foreach (GameObject carCamera in CarCameras)
						{
							// Far to close: distance 3, height 1.2, and an orbit distance of 1.2.
							carCamera.GetComponent<CarCamera>().distance = 3f;
							carCamera.GetComponent<CarCamera>().height = 1.2f;
							
							PlayerCamera.GetComponent<CameraOrbit>().Distance = 1.2f;
							
							UsingCloseCamera = true;
							UsingFarCamera = false;
							UsingNormalCamera = false;
						}
					}
					
					else if(UsingCloseCamera == true)
					{
						foreach (GameObject carCamera in CarCameras)
						{
							// Close back to normal: distance 4, height 2, and an orbit distance of
							// 2.
							carCamera.GetComponent<CarCamera>().distance = 4f;
							carCamera.GetComponent<CarCamera>().height = 2f;
							
							PlayerCamera.GetComponent<CameraOrbit>().Distance = 2f;
							
							UsingNormalCamera = true;
							UsingCloseCamera = false;
							UsingFarCamera = false;
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Entering needs the player on foot and in control with no menu or Controls screen
				// open; each condition is a separate nested check.
				if(SwitchVehicle.HitTest(Input.GetTouch(i).position))
				{
					if(PlayerControlling == true)
					{
						if(PlayerOnly == true)
						{
							if(GamePaused == false)
							{
								if(OptionsOpen == false)
								{
									// Vehicles are tried in a fixed priority: the truck zone
									// first, with no further permission flag, then the buggy when
									// both its zone and MayEnterBuggy are set, then the
									// lowest-numbered car whose MayEnterCar flag is set. Only the
									// first match is entered.
									if(CarEnterExit.TruckZoneEntered == true)
									{
										Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
										
										// Control passes to the truck: its controller, its camera
										// and that camera's AudioListener are enabled while the
										// on-foot HUD is swapped for the driving Canvas.
										TruckCab.GetComponent<CarControllerV2> ().enabled = true;
										
										TruckCamera.enabled = true;
										TruckCamera.GetComponent<AudioListener>().enabled = true;
									
										PlayerControls.SetActive(false);
										Canvas.SetActive(true);
										
										// Parenting at local position zero makes the hidden player
										// ride along with the truck, so its world position matches
										// the truck's.
										Player.transform.parent = TruckCab.transform;
										Player.transform.localPosition = Vector3.zero;
										
										// PlayerArea is reparented and turned to the truck's
										// rotation; assigning transform.parent keeps its world
										// position at that moment.
										PlayerArea.transform.parent = TruckCab.transform;
										PlayerArea.transform.rotation = TruckCab.transform.rotation;
										
										// The mode flags flip together: PlayerOnly and
										// PlayerControlling off, VehicleControlling on, which arms
										// the exit handler for a later tap.
										DrivingTruck = true;
										
										PlayerOnly = false;
										DroveTruck = true;
										VehicleControlling = true;
										
										PlayerControlling = false;
										
										TruckCab.GetComponentInChildren<AudioSource>().audio.enabled = true;
										// The truck and the first BoxCollider in its hierarchy are
										// tagged "PlayerCar", marking it as the player's vehicle
										// for anything that tests tags.
										TruckCab.tag = "PlayerCar";
										TruckCab.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
									}
									
									else if(CarEnterExit.BuggyZoneEntered == true && CarEnterExit.MayEnterBuggy == true)
									{
										Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
										
										// Same sequence as the truck, using the buggy's
										// controller, camera, listener and tags.
										Buggy.GetComponent<CarControllerV2> ().enabled = true;
										
										BuggyCamera.enabled = true;
										BuggyCamera.GetComponent<AudioListener>().enabled = true;
										
										PlayerControls.SetActive(false);
										Canvas.SetActive(true);
										
										Player.transform.parent = Buggy.transform;
										Player.transform.localPosition = Vector3.zero;
										
										PlayerArea.transform.parent = Buggy.transform;
										PlayerArea.transform.rotation = Buggy.transform.rotation;
										
										DrivingBuggy = true;
										
										PlayerOnly = false;
										DroveBuggy = true;
										VehicleControlling = true;
										
										PlayerControlling = false;
										
										Buggy.GetComponentInChildren<AudioSource>().audio.enabled = true;
										Buggy.tag = "PlayerCar";
										Buggy.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
									}
									
									else 								//Car Entering
									{
										// Cars 1 to 14 share one sequence: switch cameras, tag the
										// car and its collider "PlayerCar", enable the camera's
										// listener and the car's controller, hide and reparent the
										// player, show the Canvas, make the rigidbody
										// non-kinematic, then set the mode flags and sound.
										if(CarEnterExit.MayEnterCar1 == true)
										{
											// Each of these branches turns on only its own camera
											// among cameras 1 to 14 and turns the other thirteen
											// off; cameras 15 to 17 are not touched by these
											// branches.
											AICamera1.enabled = true;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car1.tag = "PlayerCar";
											Car1.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											AICamera1.GetComponent<AudioListener>().enabled = true;
											// The controller is found with GetComponentInChildren,
											// so it may sit on the car root or on any child.
											Car1.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car1.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car1.transform;
											PlayerArea.transform.rotation = Car1.transform.rotation;
											
											Canvas.SetActive(true);
											
											// A non-kinematic rigidbody lets physics move the car
											// under its controller; the exit code does not set it
											// back.
											Car1.rigidbody.isKinematic = false;
											
											DrivingCar1 = true;
											
											PlayerOnly = false;
											DroveCar1 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car1.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar2 == true)
										{
											AICamera2.enabled = true;
											AICamera1.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car2.tag = "PlayerCar";
											Car2.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											AICamera2.GetComponent<AudioListener>().enabled = true;
											Car2.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car2.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car2.transform;
											PlayerArea.transform.rotation = Car2.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car2.rigidbody.isKinematic = false;
											
											DrivingCar2 = true;
											
											PlayerOnly = false;
											DroveCar2 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car2.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar3 == true)
										{
											AICamera3.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car3.tag = "PlayerCar";
											Car3.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											AICamera3.GetComponent<AudioListener>().enabled = true;
											Car3.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car3.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car3.transform;
											PlayerArea.transform.rotation = Car3.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car3.rigidbody.isKinematic = false;
											
											DrivingCar3 = true;
											
											PlayerOnly = false;
											DroveCar3 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car3.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar4 == true)
										{
											AICamera4.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car4.tag = "PlayerCar";
											Car4.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera4.GetComponent<AudioListener>().enabled = true;
											Car4.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car4.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car4.transform;
											PlayerArea.transform.rotation = Car4.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car4.rigidbody.isKinematic = false;
											
											DrivingCar4 = true;
											
											PlayerOnly = false;
											DroveCar4 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car4.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar5 == true)
										{
											AICamera5.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car5.tag = "PlayerCar";
											Car5.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera5.GetComponent<AudioListener>().enabled = true;
											Car5.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car5.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car5.transform;
											PlayerArea.transform.rotation = Car5.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car5.rigidbody.isKinematic = false;
											
											DrivingCar5 = true;
											
											PlayerOnly = false;
											DroveCar5 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car5.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar6 == true)
										{
											AICamera6.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car6.tag = "PlayerCar";
											Car6.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera6.GetComponent<AudioListener>().enabled = true;
											Car6.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car6.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car6.transform;
											PlayerArea.transform.rotation = Car6.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car6.rigidbody.isKinematic = false;
											
											DrivingCar6 = true;
											
											PlayerOnly = false;
											DroveCar6 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car6.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar7 == true)
										{
											AICamera7.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car7.tag = "PlayerCar";
											Car7.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera7.GetComponent<AudioListener>().enabled = true;
											Car7.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car7.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car7.transform;
											PlayerArea.transform.rotation = Car7.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car7.rigidbody.isKinematic = false;
											
											DrivingCar7 = true;
											
											PlayerOnly = false;
											DroveCar7 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car7.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar8 == true)
										{
											AICamera8.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car8.tag = "PlayerCar";
											Car8.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera8.GetComponent<AudioListener>().enabled = true;
											Car8.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car8.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car8.transform;
											PlayerArea.transform.rotation = Car8.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car8.rigidbody.isKinematic = false;
											
											DrivingCar8 = true;
											
											PlayerOnly = false;
											DroveCar8 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car8.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar9 == true)
										{
											AICamera9.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car9.tag = "PlayerCar";
											Car9.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera9.GetComponent<AudioListener>().enabled = true;
											Car9.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car9.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car9.transform;
											PlayerArea.transform.rotation = Car9.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car9.rigidbody.isKinematic = false;
											
											DrivingCar9 = true;
											
											PlayerOnly = false;
											DroveCar9 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car9.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar10 == true)
										{
											AICamera10.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car10.tag = "PlayerCar";
											Car10.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera10.GetComponent<AudioListener>().enabled = true;
											Car10.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car10.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car10.transform;
											PlayerArea.transform.rotation = Car10.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car10.rigidbody.isKinematic = false;
											
											DrivingCar10 = true;
											
											PlayerOnly = false;
											DroveCar10 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car10.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar11 == true)
										{
											AICamera11.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car11.tag = "PlayerCar";
											Car11.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera11.GetComponent<AudioListener>().enabled = true;
											Car11.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car11.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car11.transform;
											PlayerArea.transform.rotation = Car11.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car11.rigidbody.isKinematic = false;
											
											DrivingCar11 = true;
											
											PlayerOnly = false;
											DroveCar11 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car11.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar12 == true)
										{
											AICamera12.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera13.enabled = false;
											AICamera14.enabled = false;
											
											Car12.tag = "PlayerCar";
											Car12.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera12.GetComponent<AudioListener>().enabled = true;
											Car12.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);		//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car12.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car12.transform;
											PlayerArea.transform.rotation = Car12.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car12.rigidbody.isKinematic = false;
											
											DrivingCar12 = true;
											
											PlayerOnly = false;
											DroveCar12 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car12.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar13 == true)
										{
											AICamera13.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera14.enabled = false;
											
											Car13.tag = "PlayerCar";
											Car13.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera13.GetComponent<AudioListener>().enabled = true;
											Car13.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);		//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car13.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car13.transform;
											PlayerArea.transform.rotation = Car13.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car13.rigidbody.isKinematic = false;
											
											DrivingCar13 = true;
											
											PlayerOnly = false;
											DroveCar13 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car13.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar14 == true)
										{
											AICamera14.enabled = true;
											AICamera1.enabled = false;
											AICamera2.enabled = false;
											AICamera3.enabled = false;
											AICamera4.enabled = false;
											AICamera5.enabled = false;
											AICamera6.enabled = false;
											AICamera7.enabled = false;
											AICamera8.enabled = false;
											AICamera9.enabled = false;
											AICamera10.enabled = false;
											AICamera11.enabled = false;
											AICamera12.enabled = false;
											AICamera13.enabled = false;
											
											Car14.tag = "PlayerCar";
											Car14.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											
											AICamera14.GetComponent<AudioListener>().enabled = true;
											Car14.GetComponentInChildren<CarControllerV2> ().enabled = true;
											
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											PlayerControls.SetActive(false);
											
											Player.transform.parent = Car14.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car14.transform;
											PlayerArea.transform.rotation = Car14.transform.rotation;
											
											Canvas.SetActive(true);
											
											Car14.rigidbody.isKinematic = false;
											
											DrivingCar14 = true;
											
											PlayerOnly = false;
											DroveCar14 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car14.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar15 == true)			//Can now enter "Far away" car
										{
											// Cars 15 to 17 follow the truck's pattern instead:
											// the controller is read from the car root with
											// GetComponent, the rigidbody is not changed, no other
											// camera is switched off, and tagging happens last.
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											
											Car15.GetComponent<CarControllerV2> ().enabled = true;
											
											AICamera15.enabled = true;
											AICamera15.GetComponent<AudioListener>().enabled = true;
											
											PlayerControls.SetActive(false);
											Canvas.SetActive(true);
											
											Player.transform.parent = Car15.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car15.transform;
											PlayerArea.transform.rotation = Car15.transform.rotation;
											
											DrivingCar15 = true;
											
											PlayerOnly = false;
											DroveCar15 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car15.tag = "PlayerCar";
											Car15.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											Car15.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar16 == true)			//Can now enter "Far away" car
										{
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											
											Car16.GetComponent<CarControllerV2> ().enabled = true;
											
											AICamera16.enabled = true;
											AICamera16.GetComponent<AudioListener>().enabled = true;
											
											PlayerControls.SetActive(false);
											Canvas.SetActive(true);
											
											Player.transform.parent = Car16.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car16.transform;
											PlayerArea.transform.rotation = Car16.transform.rotation;
											
											DrivingCar16 = true;
											
											PlayerOnly = false;
											DroveCar16 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car16.tag = "PlayerCar";
											Car16.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											Car16.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
										
										else if(CarEnterExit.MayEnterCar17 == true)			//Can now enter "Far away" car
										{
											Player.SetActive(false);	//Player model disappears as we get in to the vehicle, Driver is internal
											
											Car17.GetComponent<CarControllerV2> ().enabled = true;
											
											AICamera17.enabled = true;
											AICamera17.GetComponent<AudioListener>().enabled = true;
											
											PlayerControls.SetActive(false);
											Canvas.SetActive(true);
											
											Player.transform.parent = Car17.transform;
											Player.transform.localPosition = Vector3.zero;
											
											PlayerArea.transform.parent = Car17.transform;
											PlayerArea.transform.rotation = Car17.transform.rotation;
											
											DrivingCar17 = true;
											
											PlayerOnly = false;
											DroveCar17 = true;
											VehicleControlling = true;
											
											PlayerControlling = false;
											
											Car17.tag = "PlayerCar";
											Car17.GetComponentInChildren<BoxCollider>().tag = "PlayerCar";
											Car17.GetComponentInChildren<AudioSource>().audio.enabled = true;
										}
									}
									// Skips the rest of this touch's handlers. Without it the exit
									// handler below would see VehicleControlling just set and take
									// the player straight back out on the same tap. It is reached
									// whenever the gates above pass, even when no vehicle matched.
									continue;
								}
							}
						}
					}
				}
			}
			
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Getting out needs a vehicle in control with no menu or Controls screen open;
				// each condition is a separate nested check.
				if(SwitchVehicle.HitTest(Input.GetTouch(i).position))
				{
					if(VehicleControlling == true)
					{
						if(PlayerOnly == false)
						{
							if(GamePaused == false)
							{
								if(OptionsOpen == false)
								{
									// Each vehicle has its own if rather than else-if, but each
									// block re-checks and then clears VehicleControlling, so once
									// one block runs the later ones are skipped and a single tap
									// leaves one vehicle.
									if(DrivingTruck == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										// The truck's controller, camera and listener are switched
										// off and the HUDs swap back: PlayerControls on, driving
										// Canvas off.
										TruckCab.GetComponent<CarControllerV2> ().enabled = false;
										
										TruckCamera.enabled = false;
										TruckCamera.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										// Unparenting, resetting rotation to identity and moving
										// to the get-out point stands the player upright beside
										// the truck whatever the truck's tilt.
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = TruckGetOutPosition.transform.position;
										
										// PlayerArea goes back under the player and snaps to its
										// position and rotation, the reverse of the enter step.
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										// Mode flags return to on-foot, which arms the enter
										// handler for the next tap.
										PlayerOnly = true;
										DrivingTruck = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										TruckCab.GetComponentInChildren<AudioSource>().audio.enabled = false;
										TruckCab.tag = "Player";
									}
									
									if(DrivingBuggy == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										// Same exit sequence as the truck, placing the player at
										// the buggy's get-out position.
										Buggy.GetComponent<CarControllerV2> ().enabled = false;
										
										BuggyCamera.enabled = false;
										BuggyCamera.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = BuggyGetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingBuggy = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Buggy.GetComponentInChildren<AudioSource>().audio.enabled = false;
									}
									
									// Cars 1 to 14 exit the same way, and their root and collider
									// tags are set back to "AICars".
									if(DrivingCar1 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car1.GetComponent<CarControllerV2> ().enabled = false;
										AICamera1.enabled = false;
										AICamera1.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car1GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingCar1 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car1.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car1.tag = "AICars";
										Car1.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar2 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car2.GetComponent<CarControllerV2> ().enabled = false;
										AICamera2.enabled = false;
										AICamera2.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car2GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingCar2 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car2.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car2.tag = "AICars";
										Car2.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar3 == true && VehicleControlling == true && PlayerOnly == false)
									{
										// Leaving car 3 sets MayEnterCar3 and clears MayEnterCar4;
										// leaving car 4 does the reverse. Because the enter
										// handler tests car 3 before car 4, these flags decide
										// which of the two the next entry picks when no earlier
										// flag is set.
										CarEnterExit.MayEnterCar3 = true;
										CarEnterExit.MayEnterCar4 = false;
										
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car3.GetComponent<CarControllerV2> ().enabled = false;
										AICamera3.enabled = false;
										AICamera3.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car3GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingCar3 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car3.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car3.tag = "AICars";
										Car3.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar4 == true && VehicleControlling == true && PlayerOnly == false)
									{
										CarEnterExit.MayEnterCar4 = true;
										CarEnterExit.MayEnterCar3 = false;
										
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car4.GetComponent<CarControllerV2> ().enabled = false;
										AICamera4.enabled = false;
										AICamera4.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car4GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										// Exits from cars 4 to 14 also clear DrivingTruck along
										// with their own driving flag.
										DrivingTruck = false;
										DrivingCar4 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car4.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car4.tag = "AICars";
										Car4.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar5 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car5.GetComponent<CarControllerV2> ().enabled = false;
										AICamera5.enabled = false;
										AICamera5.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car5GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar5 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car5.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car5.tag = "AICars";
										Car5.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar6 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car6.GetComponent<CarControllerV2> ().enabled = false;
										AICamera6.enabled = false;
										AICamera6.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car6GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar6 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car6.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car6.tag = "AICars";
										Car6.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar7 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car7.GetComponent<CarControllerV2> ().enabled = false;
										AICamera7.enabled = false;
										AICamera7.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car7GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar7 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car7.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car7.tag = "AICars";
										Car7.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar8 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car8.GetComponent<CarControllerV2> ().enabled = false;
										AICamera8.enabled = false;
										AICamera8.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car8GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar8 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car8.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car8.tag = "AICars";
										Car8.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar9 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car9.GetComponent<CarControllerV2> ().enabled = false;
										AICamera9.enabled = false;
										AICamera9.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car9GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar9 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car9.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car9.tag = "AICars";
										Car9.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar10 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car10.GetComponent<CarControllerV2> ().enabled = false;
										AICamera10.enabled = false;
										AICamera10.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car10GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar10 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car10.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car10.tag = "AICars";
										Car10.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar11 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car11.GetComponent<CarControllerV2> ().enabled = false;
										AICamera11.enabled = false;
										AICamera11.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car11GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar11 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car11.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car11.tag = "AICars";
										Car11.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar12 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car12.GetComponent<CarControllerV2> ().enabled = false;
										AICamera12.enabled = false;
										AICamera12.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car12GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar12 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car12.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car12.tag = "AICars";
										Car12.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar13 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car13.GetComponent<CarControllerV2> ().enabled = false;
										AICamera13.enabled = false;
										AICamera13.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car13GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar13 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car13.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car13.tag = "AICars";
										Car13.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar14 == true && VehicleControlling == true && PlayerOnly == false)
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car14.GetComponent<CarControllerV2> ().enabled = false;
										AICamera14.enabled = false;
										AICamera14.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car14GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingTruck = false;
										DrivingCar14 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car14.GetComponentInChildren<AudioSource>().audio.enabled = false;
										Car14.tag = "AICars";
										Car14.GetComponentInChildren<BoxCollider>().tag = "AICars";
									}
									
									if(DrivingCar15 == true && VehicleControlling == true && PlayerOnly == false)	//Can now exit "Far away" car
									{
										// Same exit steps as the other cars, using car 15's camera
										// and get-out position; cars 16 and 17 below do the same
										// with their own.
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car15.GetComponent<CarControllerV2> ().enabled = false;
										AICamera15.enabled = false;
										AICamera15.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car15GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingCar15 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car15.GetComponentInChildren<AudioSource>().audio.enabled = false;
									}
									
									if(DrivingCar16 == true && VehicleControlling == true && PlayerOnly == false)	//Can now exit "Far away" car
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car16.GetComponent<CarControllerV2> ().enabled = false;
										AICamera16.enabled = false;
										AICamera16.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car16GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingCar16 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car16.GetComponentInChildren<AudioSource>().audio.enabled = false;
									}
									
									if(DrivingCar17 == true && VehicleControlling == true && PlayerOnly == false)	//Can now exit "Far away" car
									{
										Player.SetActive(true);	//Player model appears as we get out of the vehicle, and Player drives.
										
										Car17.GetComponent<CarControllerV2> ().enabled = false;
										AICamera17.enabled = false;
										AICamera17.GetComponent<AudioListener>().enabled = false;
										
										PlayerControls.SetActive(true);
										Canvas.SetActive(false);
										
										Player.transform.parent = null;
										Player.transform.rotation = Quaternion.identity;
										Player.transform.position = Car17GetOutPosition.transform.position;
										
										PlayerArea.transform.parent = Player.transform;
										PlayerArea.transform.position = Player.transform.position;
										PlayerArea.transform.rotation = Player.transform.rotation;
										
										PlayerOnly = true;
										DrivingCar17 = false;
										
										PlayerControlling = true;
										
										VehicleControlling = false;
										
										Car17.GetComponentInChildren<AudioSource>().audio.enabled = false;
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
