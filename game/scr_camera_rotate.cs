/*
 * Sways the object's yaw back and forth each frame, keeping its pitch and roll.
 */
using UnityEngine;
[System.Serializable]
public class scr_camera_rotate : MonoBehaviour
{
    public float rotate_amount;

    public void Start() { }

    /// <summary>
    /// Adds sin(real time) × rotate_amount degrees to the current yaw, so at about 1.57 s with
    /// rotate_amount 2 the yaw gains 2 degrees.
    /// </summary>
    public void Update() { transform.rotation = Quaternion.Euler(transform.eulerAngles.x, Mathf.Sin(Time.realtimeSinceStartup) * rotate_amount + transform.eulerAngles.y, transform.eulerAngles.z); }
}
