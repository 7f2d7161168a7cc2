/*
 * On colliding with an object tagged car1, car2, car3 or truck, copies that vehicle's head and
 * three camera points from its vehicle_enable component into public fields, which camsegue reads
 * while the player is in a car.
 */
using UnityEngine;

public class pos_car : MonoBehaviour
{
    /// <summary>
    /// Holds the last tagged vehicle touched; other collisions keep the previous one.
    /// </summary>
    GameObject carro;
    public Transform cabeca_car, pos1, pos2, pos3;

    void Colision()
    {
        cabeca_car = carro.GetComponent<vehicle_enable>().cabeca_car;
        pos1 = carro.GetComponent<vehicle_enable>().pos1_car;
        pos2 = carro.GetComponent<vehicle_enable>().pos2_car;
        pos3 = carro.GetComponent<vehicle_enable>().pos3_car;
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.gameObject.CompareTag("car1"))
        {
            carro = collisionInfo.gameObject;
            Colision();
        }

        if (collisionInfo.gameObject.CompareTag("car2"))
        {
            carro = collisionInfo.gameObject;
            Colision();
        }
        
        if (collisionInfo.gameObject.CompareTag("car3"))
        {
            carro = collisionInfo.gameObject;
            Colision();
        }

        if (collisionInfo.gameObject.CompareTag("truck"))
        {
            carro = collisionInfo.gameObject;
            Colision();
        }
    }
}
