/*
 * Keeps joystick and rotation input in static fields that any script can read; the joystick axes
 * are clamped to [-1, 1], while rotation is stored as given.
 */
using UnityEngine;

public class FPTouchControllerValue : MonoBehaviour {
	public static Vector2 Joystick;
	public static Vector2 Rotation;

	public void SetJoystickValue (Vector2 Value) {
		Value.x = Mathf.Clamp(Value.x, -1f, 1f);
		Value.y = Mathf.Clamp(Value.y, -1f, 1f);
		Joystick = Value;
	}

	public void SetRotationValue (Vector2 Value) {
		Rotation = Value;
	}
}
