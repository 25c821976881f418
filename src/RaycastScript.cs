using UnityEngine;


public class RaycastScript : MonoBehaviour
{
	void Start ()
	{

	}

    void Update ()
	{
        // The drawn ray is 10 units long but the cast reaches 10000. It shows only in the Scene
        // view.
        Vector3 ForwardDirection = transform.TransformDirection(Vector3.forward) * 10;
        Debug.DrawRay(transform.position, ForwardDirection, Color.green);                
    
        RaycastHit Hit;                                                                         // Monitors if there is a rigidbody in front of the player at the time, 
        Vector3 Direction = transform.TransformDirection(Vector3.forward);                      // so one can see if they can fire non-homing bullets.
        
        // Reports only the first collider along the ray, so anything in between blocks the Player
        // check.
        if (Physics.Raycast(transform.position, Direction, out Hit, 10000))
        {
                if (Hit.collider.gameObject.tag == "Player")
                {
                    Debug.Log("Hit Player");
                }
        }
    }
}
