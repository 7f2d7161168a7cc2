using UnityEngine;

/// <summary>
/// Driving controller: while enabled, the joystick drives this vehicle. Vertical moves it along its
/// facing at speed units per second; Horizontal turns it 70 degrees per second, as rota turns the
/// player.
/// </summary>
public class car : MonoBehaviour
{
    public Joystick _joystick;
    public float speed = 10f;

    void Update()
    {
        transform.position = transform.position + transform.forward * (_joystick.Vertical * speed * Time.deltaTime);
        transform.Rotate(0, _joystick.Horizontal * 70 * Time.deltaTime, 0);
    }
}
