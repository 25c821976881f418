using UnityEngine;

public class HelicopterControl : MonoBehaviour {

public GameObject Helicopter;
public GameObject Rotor;

public float HelicopterForce;                                       // The value of the Vertical axis input
public float HelicopterTurning;                                     // The value of the Horizontal axis input
public float HelicopterLeaning;                                     // The value of the Fire1 input

public float UpForce = 1.0f;                                        // The force at which the helicopter moves up and down
public float TurnForce = 1.0f;                                      // The direction at which the helicopter turns
public float LeanForce = 1.0f;                                      // The direction at which the helicopter leans

	void Update ()
	{
        HelicopterForce = Input.GetAxis("Vertical");                
        HelicopterTurning = Input.GetAxis("Horizontal");
        HelicopterLeaning = Input.GetAxis("Fire1");	

		// Inputs of 0.05 or less are ignored, so a stick resting near zero adds no force or
		// rotation.
		if (Mathf.Abs(HelicopterForce) > 0.05f)                          // Move up or down
		{
			Helicopter.rigidbody.AddRelativeForce (Vector3.up * HelicopterForce * UpForce);
			// Forward push is divided by UpForce, so raising UpForce gives more lift but less
			// forward drift. For example, input 1 and UpForce 2 give up 2 and forward 0.5. UpForce
			// must not be zero.
			Helicopter.rigidbody.AddRelativeForce (Vector3.forward * HelicopterForce / UpForce);
		}

		if (Mathf.Abs(HelicopterTurning) > 0.05f)                       // Rotate horizontally
		{
			// Degrees per frame, not scaled by deltaTime. A larger TurnForce turns more slowly.
			Helicopter.transform.Rotate(Vector3.up,HelicopterTurning/TurnForce);
		}

		if (Mathf.Abs(HelicopterLeaning) > 0.05f)                        // Tilt the helicopter
		{
			Helicopter.transform.Rotate(Vector3.forward,HelicopterLeaning/LeanForce);
		}

		// The rotor spins only while there is turning input, at 10 degrees per frame per unit.
		Rotor.transform.Rotate(Vector3.up * HelicopterTurning * 10.0f);  // Animation of the helicopter
	}
}
