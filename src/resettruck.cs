/*
 * While enabled, holds the truck still. OnEnable freezes the rigidbody and turns off driving, fuel
 * and the settruck mission, and Update turns this component off once more than two seconds have
 * gathered in time.
 */
using UnityEngine;

public class resettruck : MonoBehaviour
{

    private float time;

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        if(time > 2)
        {
            this.gameObject.GetComponent<resettruck>().enabled = false;

        }
        

    }

    private void OnEnable()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<car>().enabled = false;
        gameObject.GetComponent<gasolina>().enabled = false;
        gameObject.GetComponent<settruck>().enabled = false;
        // Clearing this flag makes vehicle_enable keep the car component off on its next frames.
        gameObject.GetComponent<vehicle_enable>().ativa_car_script = false;

    }
}
