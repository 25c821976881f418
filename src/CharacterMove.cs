using UnityEngine;
using UnitySampleAssets.Characters.ThirdPerson;

public class CharacterMove : MonoBehaviour
{

    public ThirdPersonCharacter Character { get; private set; }                               // A reference to the ThirdPersonCharacter on the object

    void Start()
    {
        // get the third person character
        Character = GetComponent<ThirdPersonCharacter>();
    }

    public GameObject Cube;

    void Update()
    {
        // Only while N is held. The cube's world position, times 100, is the move vector and its
        // negation the last argument, so the result depends on where the cube sits relative to the
        // world origin.
        Vector3 CubePosition = Cube.transform.position;

        if (Input.GetKey(KeyCode.N))
        {
            Character.Move(CubePosition * 100, false, false, -CubePosition);
        }
       
    }
}
