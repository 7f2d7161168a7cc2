using UnityEngine;

public class rota : MonoBehaviour {
    float rotacao;
    public Joystick _joystick;
    
    // Start is called before the first frame update
    void Start() {

    }

    // Update is called once per frame
    void Update() {
    rotacao = _joystick.Horizontal;

        if(rotacao != 0)
        {
            // Turns at 70 degrees per second per unit of Horizontal. At 0.5 that is 35 degrees per
            // second.
            rotacao *= 70;

            transform.Rotate(0, rotacao * Time.deltaTime, 0);
        }
    }
}
