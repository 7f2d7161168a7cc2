/*
 * Keeps the camera at its starting offset from the player, turns that offset about world up by
 * joystick input, and eases toward the target spot each frame.
 */
using UnityEngine;

public class orbitalcam : MonoBehaviour
{
    [Range(0.01f, 1.0f)]
    public float smoothFactor = 0.5f;
    public bool RotateArroundPlayer = true;
    public float RotationSpeed = 5.0f;
    public Transform player_tranform;
    Vector3 _cameraoffset;
    public bool LookAtPlayer = false;
    public Joystick _joystick;

    void Start()
    {
        _cameraoffset = transform.position - player_tranform.position;
    }

    void LateUpdate()
    {
        if (RotateArroundPlayer)
        {
            // For example, Horizontal 0.5 with RotationSpeed 5 turns the offset 2.5° this frame,
            // and smoothFactor 0.5 closes half the remaining gap.
            Quaternion camTurnAngle = Quaternion.AngleAxis(_joystick.Horizontal * RotationSpeed, Vector3.up);

            _cameraoffset = camTurnAngle * _cameraoffset;
        }

        Vector3 newPos = player_tranform.position + _cameraoffset;

        transform.position = Vector3.Slerp(transform.position, newPos, smoothFactor);

        if (LookAtPlayer || RotateArroundPlayer)
            transform.LookAt(player_tranform);
    }
}
