// Stand-in for the vehicle physics asset and the camera rigs: the fields that the game's scripts
// set. There is no driving physics and no camera movement.
using UnityEngine;

public class CarControllerV2 : MonoBehaviour
{
	public bool steeringWheelControl;
	public bool useAccelerometerForSteer;
}

public class CarCamera : MonoBehaviour
{
	public float distance = 4;
	public float height = 2;
}

public class CameraOrbit : MonoBehaviour
{
	public float Distance = 2;
}
