/*
 * Walks a pedestrian forward every frame, turns it 90 degrees at trigger volumes named TurnRight
 * or TurnLeft, and knocks it over when a collider tagged PlayerCar or AICars hits it. A hit lets
 * the rigidbody rotate, stops the animation and zeroes its speed. Update then counts seconds while
 * PedestrianHit holds, and after 30 puts the pedestrian back where it started, walking at 0.8 with
 * animation speed 0.4.
 */
using UnityEngine;
using UnitySampleAssets.Characters.ThirdPerson;

public class CharacterWalkAnimation : MonoBehaviour
{
    public GameObject Character;
    public float MovingForce = 100;
    public float AnimationSpeed = 1;
    public Animation CharacterMoveAnimation;

    private Quaternion RightTurn = Quaternion.Euler(0, 90, 0);
    public float TimeSinceHit;
    /// <summary>
    /// Per instance, like TimeSinceHit, so a struck pedestrian sets these flags for itself only.
    /// </summary>
    public bool StartHitTimer = false;
    public bool PedestrianHit = false;
    public Vector3 StartingPosition;
    public Quaternion StartingRotation;


    // Use this for initialization
    void Start()
    {
        // Overwrites any inspector value, so every move and reset acts on this object.
        Character = gameObject;

        StartingPosition = gameObject.transform.position;
        StartingRotation = gameObject.transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        CharacterMoveAnimation["Animation"].speed = AnimationSpeed;
        // Moves along local forward, so turns steer it; at MovingForce 100 and a 0.02 s frame it
        // moves 2 units.
        Character.transform.Translate(Vector3.forward * Time.deltaTime * MovingForce);

        // Runs before the timer logic, so clearing PedestrianHit here also zeroes TimeSinceHit
        // later in this frame.
        if (TimeSinceHit >= 30f)
        {
            Character.transform.position = StartingPosition;
            Character.transform.rotation = StartingRotation;

            Character.rigidbody.freezeRotation = true;
            Character.GetComponent<Animation>().enabled = true;

            Character.GetComponent<CharacterWalkAnimation>().MovingForce = 0.8f;
            Character.GetComponent<CharacterWalkAnimation>().AnimationSpeed = 0.4f;

            PedestrianHit = false;
        }

        if (PedestrianHit)
            StartHitTimer = true;

        if (!PedestrianHit)
            StartHitTimer = false;

        // TimeSinceHit grows only while hit and drops back to zero otherwise.
        if (StartHitTimer)
            TimeSinceHit += Time.deltaTime;

        if (!StartHitTimer)
            TimeSinceHit = 0;

     }

    void OnTriggerEnter(Collider TurnSpot)
    {
        if (TurnSpot.gameObject.name == "TurnRight")
            Character.transform.Rotate(0,90,0);

        if (TurnSpot.gameObject.name == "TurnLeft")
            Character.transform.Rotate(0, -90, 0);

    }

    void OnCollisionEnter(Collision PlayerCar)
    {
        if (PlayerCar.gameObject.tag == "PlayerCar" || PlayerCar.gameObject.tag == "AICars")
        {
            Character.rigidbody.freezeRotation = false;
            Character.GetComponent<Animation>().enabled = false;

            Character.GetComponent<CharacterWalkAnimation>().MovingForce = 0;
            Character.GetComponent<CharacterWalkAnimation>().AnimationSpeed = 0;


            PedestrianHit = true;
        }
    }



}
