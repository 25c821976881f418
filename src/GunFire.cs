using UnityEngine;

public class GunFire : MonoBehaviour {

public GameObject Gun;                                      // The prefab for the Gun
public GameObject Bullet;                                   // The prefab for the bullet
public GameObject BulletsLocation;                          // The location (relative to the gun) where the bullets come out

public GameObject Player;                                   // The prefab for the player

public float BulletSpeed = 1.0f;                            // How the speed of the bullet, modified in Unity
private Quaternion BulletRotation = Quaternion.identity;                                           // The rotation each bullet is spawned with
 
private Vector3 StartingGunLocation;                       // For reference of the original gun location when it has stopped (not really used)
private Vector3 GunLocation;                               // For reference of each frames gun location (not really used)

private Vector3 BulletLocation;                            // Store the current location of the BulletLocation object

public Animator Animator;                                  // The animator, so one animation can be played when firing

	void Start ()
	{
	}
	
	void Update ()
	{
		// Read every frame so bullets spawn at the spawn point's current position as the gun
		// moves.
		BulletLocation = BulletsLocation.transform.position;                // Continually get the current location of the bullets spawn point

		// GetKeyDown is true only on the frame the key goes down, so each press fires one bullet.
		if (Input.GetKeyDown("f"))                      // Instantiate a bullet at the "BulletsLocation" when "f" is pressed
		{
            GameObject NewBullet = Instantiate(Bullet, BulletLocation, BulletRotation) as GameObject;
		    // Uses this object's local X axis, not the bullet's. For example, BulletSpeed 20 gives
		    // 20 units per second along this transform's right. The bullet prefab needs a
		    // Rigidbody.
		    NewBullet.rigidbody.velocity = transform.TransformDirection(new Vector3(BulletSpeed, 0, 0));                    // Add speed to the bullet
		    // Each bullet lasts 3 seconds, whether or not it hits anything.
		    Destroy(NewBullet, 3.0f);                                                                                       // Destroy the bullet after 3 seconds

            Animator.SetFloat("Shooting", 1);                                                                               // Play the shooting animation
		}
		
		else if (Input.GetKeyUp("f"))
		{
		}
	}

    // This is called by the animator for controlling the position of the gun while walking, otherwise the gun is a bit jittery while walking.
    public void OnAnimatorMove()
    {
        // With this method defined, the Animator no longer applies root motion itself. Only the
        // root rotation is passed on, and root position is not. This object needs a Rigidbody.
        rigidbody.rotation = Animator.rootRotation;
    }
}
