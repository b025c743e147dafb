// Stand-in for the engine's standard first-person motor script: only the movement speeds that walk
// sets. It moves nothing; the host sets CharacterController.velocity and isGrounded instead.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}

public class CharacterMotorMovement {
	public float maxForwardSpeed;
	public float maxSidewaysSpeed;
	public float maxBackwardsSpeed;
}
