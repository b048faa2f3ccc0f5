using UnityEngine;




[System.Serializable]

[RequireComponent (typeof (CharacterController))]

public class Mover : MonoBehaviour

{

	public float speed = 6.0f;

	public float jumpSpeed = 8.0f;

	public float gravity = 20.0f;

	

	private Vector3 moveDirection = Vector3.zero;

	private bool grounded;

void FixedUpdate() 

	{

		// The device tilt drives walking: acceleration.y maps to local x and acceleration.x maps
		// to local z, then the result is turned into world space. In the air moveDirection is
		// kept, so gravity builds up and a jump starts only from the ground.
		if (grounded) {

		moveDirection = new Vector3(Input.acceleration.y, 0, Input.acceleration.x);

		moveDirection = transform.TransformDirection(moveDirection);

		moveDirection *= speed;

		if (Input.GetButton("Jump"))

			moveDirection.y = jumpSpeed;

		}

		moveDirection.y -= gravity * Time.deltaTime;

		

		CharacterController controller = GetComponent<CharacterController>();

		// Move takes a displacement, so the velocity is scaled by the frame time here.
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);

		grounded = (flags & CollisionFlags.Below) != 0;

	}

}
