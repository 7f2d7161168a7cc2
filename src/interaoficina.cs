/*
 * Watches a trigger for objects tagged car1, car2 or car3. When one enters, it is stored in carro
 * and ui_active is shown; when one leaves, its tag goes into car_tag and the panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;


public class interaoficina : MonoBehaviour
{
    public GameObject ui_active;
    public GameObject carro;
    public string car_tag;
    // Start is called before the first frame update
    void Start()
    {
        // Hidden at start, so the panel appears only after a tagged car enters.
        ui_active.SetActive(false);
        
    }


    void OnTriggerEnter(Collider other) {

        if (other.gameObject.CompareTag("car1"))
        {
            // carro is never cleared on exit, so it keeps the last car that entered.
            carro = other.gameObject;

           ui_active.SetActive(true);

        }
        if (other.gameObject.CompareTag("car2"))
        {
            carro = other.gameObject;

           ui_active.SetActive(true);

        }

                if (other.gameObject.CompareTag("car3"))
        {
            carro = other.gameObject;

            ui_active.SetActive(true);

        }

    }
        void OnTriggerExit(Collider other) {


         if (other.gameObject.CompareTag("car1"))
        {
            // car_tag is written only on exit, so it names the last tagged car that left.
            car_tag = "car1";
            ui_active.SetActive(false);
            

           
        }
        
        if (other.gameObject.CompareTag("car2"))
        {
            car_tag = "car2";
            ui_active.SetActive(false);
            

           
        }
         if (other.gameObject.CompareTag("car3"))
        {
            car_tag = "car3";
            ui_active.SetActive(false);
            

           
        }

    }
}
