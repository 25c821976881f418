// The game's level, laid out in code as its scene holds it in Unity: every object that the scripts'
// fields name, with the components that the scripts look up on it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;

/// <summary>
/// Build is handed to Engine.RegisterLevel and runs again on every Load of the level.
/// </summary>
public static class Scene
{
	/// <summary>The level's objects by the names of the fields that hold them, else by their own names.</summary>
	public static readonly Dictionary<string, GameObject> Named = new Dictionary<string, GameObject>();

	public static void Build()
	{
		// Named is cleared first so that no entry from an earlier load points at an object of the
		// old level.
		Named.Clear();
		var gui = Make("GameController", Vector3.zero).AddComponent<GUIControls>();

		// The marker runs CompleteMissions before the stunt popup's CoinsText, since it reads the
		// stunt flags that CoinsText clears.
		var marker = Make("MissionPoint", new Vector3(0, 0, 20));
		var missions = marker.AddComponent<CompleteMissions>();
		marker.AddComponent<MeshRenderer>();
		marker.AddComponent<CapsuleCollider>().size = new Vector3(2, 2, 2);
		// Filled by hand because Fill only fills fields of GameObject or component type.
		missions.CarBlownMaterial = new Material("CarBlownMaterial");
		// A label starts hidden by disabling its Text component while its object stays active, so
		// CoinText's script runs even while its text is off.
		Label("GameText", false);
		Label("TimeLeftText", false);
		Label("CoinsText", true);
		Label("GarageText", false);
		Label("CoinText", false).AddComponent<CoinsText>();

		var player = Make("Player", Vector3.zero);
		player.tag = "Player";
		player.AddComponent<CapsuleCollider>().size = new Vector3(1, 2, 1);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		// Storing the player under this key gives any script field named Animator the player's
		// Animator component through Fill.
		Named["Animator"] = player;
		player.AddComponent<CharacterMove>();
		player.AddComponent<ThirdPersonCharacter>();
		player.AddComponent<GunFire>().BulletSpeed = 20;
		player.AddComponent<JumpScript>();
		// PlayerArea is a child of the player at local zero and carries the same tag, so tag
		// checks on triggers accept it just as they accept the player.
		var area = Trigger("PlayerArea", Vector3.zero, new Vector3(2, 2, 2), player);
		area.tag = "Player";
		// The inner Make runs first, so Gun is the player's child and BulletsLocation is the gun's
		// child.
		Make("BulletsLocation", new Vector3(0, 0, 0.5f), Make("Gun", new Vector3(0.3f, 1.2f, 0.3f), player));
		Make("Mission5BombInHand", new Vector3(-0.3f, 1, 0.3f), player).SetActive(false);
		Make("Cube", new Vector3(0, 0, 0.01f));
		// The template bullet waits at y -100, below the level.
		Make("Bullet", new Vector3(0, -100, 0)).AddComponent<Rigidbody>();
		var playerCamera = Make("PlayerCamera", new Vector3(0, 2, -4));
		playerCamera.AddComponent<Camera>();
		playerCamera.AddComponent<AudioListener>();
		playerCamera.AddComponent<CameraOrbit>();
		Make("Arrow", new Vector3(0, 2.5f, -3));
		Make("FollowCamera", new Vector3(0, 7.5f, 0)).AddComponent<FollowTarget>().target = player.transform;

		var truck = Vehicle("TruckCab", "TruckBody", "TruckCamera", "TruckGetOutPosition", "TruckZone", new Vector3(30, 0, 40));
		Named["Vehicle"] = truck;
		Make("TruckTrailer", new Vector3(30, 0, 32));
		var buggy = Vehicle("Buggy", "BuggyBody", "BuggyCamera", "BuggyGetOutPosition", "BuggyZone", new Vector3(-180, 50, -180));
		// The extra keys let fields named Mission4Buggy and StartBuggy receive the buggy as well.
		Named["Mission4Buggy"] = Named["StartBuggy"] = buggy;
		// Seventeen cars stand at x = -10 to -170, z 40, and car 3's body is named CopCar instead
		// of Car3Body.
		for (var i = 1; i <= 17; i++)
		{
			var car = Vehicle("Car" + i, i == 3 ? "CopCar" : "Car" + i + "Body", "AICamera" + i, "Car" + i + "GetOutPosition", "Car" + i + "Zone", new Vector3(-10 * i, 0, 40));
			// The root holds no collider, so the AICars tag is also put on a BoxCollider found
			// among its children.
			car.tag = car.GetComponentInChildren<BoxCollider>().tag = "AICars";
		}
		Named["PoliceCar"] = Named["Car3"];
		Named["Mission7Car"] = Named["Car15"];

		// Mission 1: the box and its destination.
		Named["Mission1Box"] = Named["Mission1"] = Pickup("MissionGTA", new Vector3(20, 0, -20), true);
		Make("Mission1PointRed", new Vector3(40, 0, -40));
		// Three pickups share the name FinishPoint, and the later two pass keys so that
		// Named["FinishPoint"] keeps this first one.
		Pickup("FinishPoint", new Vector3(40, 0, -40), true);
		// The person to take to the mountains, and the buggy's way back to the city.
		Pickup("Mission3PickUpPoint", new Vector3(-60, 0, -30), false);
		Named["Person"] = Make("Mission3Person", new Vector3(-60, 0, -30));
		Named["Person"].SetActive(false);
		Pickup("FinishPoint", new Vector3(-200, 50, -200), false, "Mission3FinishPoint");
		Pickup("FinishPoint", new Vector3(30, 0, -60), false, "Mission4FinishPoint");
		// The bomb, its car and the zones round it.
		Make("Mission5Satchel", Vector3.zero, Pickup("Mission5PickUpPoint", new Vector3(50, 0, -80), false));
		var bombCar = Make("Mission5Car", new Vector3(80, 0, -80));
		Make("Mission5CarBody", Vector3.zero, bombCar).AddComponent<MeshRenderer>().material = new Material("CarPaint");
		// CarEnterExit tells the two zones apart by name: DangerZone spans 20 by 20 round the car
		// and BombZone 4 by 6 inside it.
		Trigger("DangerZone", Vector3.zero, new Vector3(20, 5, 20), bombCar).AddComponent<CarEnterExit>();
		Trigger("BombZone", Vector3.zero, new Vector3(4, 3, 6), bombCar).AddComponent<CarEnterExit>();
		Make("Mission5Fire", Vector3.zero, bombCar).SetActive(false);
		Make("Mission5Bomb", new Vector3(0, -0.5f, 0), bombCar).SetActive(false);
		// The car is deactivated after its children are made, so all of them stay hidden until it
		// is shown.
		bombCar.SetActive(false);
		// The building, the garage and the stunt.
		var house = Trigger("House2", new Vector3(60, 0, 60), new Vector3(10, 10, 10));
		house.AddComponent<SaveGameScript>().Price = 10000;
		Named["House"] = house;
		var garage = Trigger("GarageEnter", new Vector3(100, 0, 100), new Vector3(6, 4, 2));
		garage.AddComponent<GarageScript>();
		var garageCars = Make("GarageCars", new Vector3(100, 0, 120));
		Trigger("BuyCar1", Vector3.zero, new Vector3(3, 2, 5), garageCars).AddComponent<SaveGameScript>().Price = 8000;
		Make("GarageEnterPoint", new Vector3(100, 0, 110));
		Make("GarageExit", new Vector3(100, 0, 95));
		Trigger("StuntEnter", new Vector3(-100, 0, 100), new Vector3(10, 5, 10)).AddComponent<StuntsPay>();
		var ramp = Make("Mission8Stunt", new Vector3(-100, 0, 150));
		// The landing zones are children of the ramp, so in the world they lie at x -100 and z
		// 190, 180 and 170.
		Trigger("Stunt1500", new Vector3(0, 0, 40), new Vector3(10, 5, 10), ramp).AddComponent<StuntCoins>();
		Trigger("Stunt1000", new Vector3(0, 0, 30), new Vector3(10, 5, 10), ramp).AddComponent<StuntCoins>();
		Trigger("Stunt500", new Vector3(0, 0, 20), new Vector3(10, 5, 10), ramp).AddComponent<StuntCoins>();

		// The town's life: pedestrians, a helicopter, and a ray that looks across the street
		// five units ahead of the player.
		Pedestrian("Pedestrian1", new Vector3(-20, 0, -20));
		Pedestrian("Pedestrian2", new Vector3(-40, 0, -20));
		Trigger("TurnRight", new Vector3(-20, 0, -10), new Vector3(4, 4, 1));
		Trigger("TurnLeft", new Vector3(-20, 0, 0), new Vector3(4, 4, 1));
		var helicopter = Make("Helicopter", new Vector3(0, 30, -100));
		helicopter.AddComponent<HelicopterControl>();
		helicopter.AddComponent<Rigidbody>();
		Make("Rotor", new Vector3(0, 2, 0), helicopter);
		// RaycastPoint stands 10 units along x and 5 along z from the player's starting point at
		// the origin.
		var ray = Make("RaycastPoint", new Vector3(10, 0.5f, 5));
		ray.transform.rotation = Quaternion.Euler(0, -90, 0);
		ray.AddComponent<RaycastScript>();

		// The buttons, under the menus that switch them.
		var hud = Make("PauseGameObject", Vector3.zero);
		Button("PauseButton", hud, 0, 0);
		Button("ChangeCam", hud, 1, 0);
		Button("SwitchVehicle", hud, 2, 0);
		var pauseMenu = Make("PauseMenuGameObject", Vector3.zero);
		// Only the pause menu starts inactive, so its buttons fail HitTest and are missing from
		// the screen command's button list until it is shown.
		pauseMenu.SetActive(false);
		Button("PauseResume", pauseMenu, 0, 1);
		Button("PauseGraphics", pauseMenu, 1, 1);
		Button("PauseControls", pauseMenu, 2, 1);
		Button("PauseRestart", pauseMenu, 3, 1);
		Button("PauseQuit", pauseMenu, 4, 1);
		var graphics = Make("Graphics", Vector3.zero);
		Button("GraphicsLow", graphics, 0, 2);
		Button("GraphicsMedium", graphics, 1, 2);
		Button("GraphicsHigh", graphics, 2, 2);
		Button("GraphicsBack", graphics, 3, 2);
		var controls = Make("Controls", Vector3.zero);
		Button("OptionsWheel", controls, 0, 3);
		Button("OptionsTouch", controls, 1, 3);
		Button("OptionsTilt", controls, 2, 3);
		Button("OptionsBack", controls, 3, 3);
		Button("JumpButton", Make("PlayerControls", Vector3.zero), 0, 4);
		Make("Canvas", Vector3.zero);
		// BlowBomb has no menu parent, so it is hidden by disabling its GUITexture instead.
		Button("BlowBomb", null, 5, 0).enabled = false;

		// Fill runs last so that every field lookup can see every named object.
		foreach (var script in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
			Fill(script);
	}

	/// <summary>Fills each empty field of a script with the object of the field's name, or that object's component of the field's type.</summary>
	static void Fill(MonoBehaviour script)
	{
		// Only public instance fields still null are filled, so values set above such as
		// FollowTarget.target are kept, and value-type fields, which box to non-null, are never
		// touched.
		foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.GetValue(script) != null || !Named.TryGetValue(field.Name, out var found))
				continue;
			// A component field gets that type's component on the named object, or null if it has
			// none, and a field of any other type is left as it is.
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, found);
			else if (typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(script, found.GetComponent(field.FieldType));
		}
	}

	/// <summary>
	/// The position is local to the parent, and a later object under the same key replaces the
	/// earlier entry.
	/// </summary>
	static GameObject Make(string name, Vector3 position, GameObject parent = null, string key = null)
	{
		var made = new GameObject(name);
		made.transform.parent = parent?.transform;
		made.transform.localPosition = position;
		Named[key ?? name] = made;
		return made;
	}

	static GameObject Trigger(string name, Vector3 position, Vector3 size, GameObject parent = null, string key = null)
	{
		var trigger = Make(name, position, parent, key);
		trigger.AddComponent<BoxCollider>().size = size;
		return trigger;
	}

	static GameObject Pickup(string name, Vector3 position, bool shown, string key = null)
	{
		// Every pickup is a 4 by 4 by 4 box with no parent, and its visibility is set only after
		// its components are added.
		var pickup = Trigger(name, position, new Vector3(4, 4, 4), null, key);
		pickup.AddComponent<ObjectPickup>();
		pickup.SetActive(shown);
		return pickup;
	}

	static GameObject Label(string name, bool shown)
	{
		var label = Make(name, Vector3.zero);
		label.AddComponent<Text>().enabled = shown;
		return label;
	}

	static GUITexture Button(string name, GameObject menu, int column, int row)
	{
		var button = Make(name, Vector3.zero, menu).AddComponent<GUITexture>();
		// The buttons form a grid of 100-pixel squares with 10-pixel gaps: PauseQuit at column 4,
		// row 1 spans x 440 to 540 and y 110 to 210.
		button.pixelInset = new Rect(column * 110, row * 110, 100, 100);
		return button;
	}

	/// <summary>A vehicle with its body (collider and engine sound), get-out point, camera and enter zone.</summary>
	static GameObject Vehicle(string name, string body, string camera, string getOut, string zone, Vector3 position)
	{
		var vehicle = Make(name, position);
		// Until the vehicle is driven, its controller is off and its body is kinematic.
		vehicle.AddComponent<CarControllerV2>().enabled = false;
		vehicle.AddComponent<Rigidbody>().isKinematic = true;
		Trigger(body, Vector3.zero, new Vector3(2, 1.5f, 4), vehicle).AddComponent<AudioSource>().enabled = false;
		Make(getOut, new Vector3(-2.5f, 0, 0), vehicle);
		var view = Make(camera, new Vector3(0, 2, -4), vehicle);
		view.tag = "CarCamera";
		// The vehicle's camera and listener start disabled, which leaves PlayerCamera's as the
		// only ones enabled.
		view.AddComponent<Camera>().enabled = false;
		view.AddComponent<AudioListener>().enabled = false;
		view.AddComponent<CarCamera>();
		// The enter zone, 6 by 3 by 8, is larger than the 2 by 1.5 by 4 body, so the player
		// reaches the zone before touching the body.
		Trigger(zone, Vector3.zero, new Vector3(6, 3, 8), vehicle).AddComponent<CarEnterExit>();
		return vehicle;
	}

	static void Pedestrian(string name, Vector3 position)
	{
		var pedestrian = Make(name, position);
		var walk = pedestrian.AddComponent<CharacterWalkAnimation>();
		walk.MovingForce = 0.8f;
		walk.AnimationSpeed = 0.4f;
		// The indexer creates the "Animation" state on first access, and its speed is set to the
		// same 0.4 as AnimationSpeed.
		walk.CharacterMoveAnimation = pedestrian.AddComponent<Animation>();
		walk.CharacterMoveAnimation["Animation"].speed = 0.4f;
		pedestrian.AddComponent<Rigidbody>().freezeRotation = true;
		pedestrian.AddComponent<CapsuleCollider>().size = new Vector3(1, 2, 1);
	}
}
