/*
 * Places a bought car when the scene starts. If the purchase key named by buycarro is missing, the
 * car object is hidden. tipo_car then picks one of three methods. Each one moves the car to its
 * own parking spot, but only if that car's "estacionacar" key exists, the key savecar writes when
 * the car leaves a house garage.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class loadcar : MonoBehaviour
{
    

    public int tipo_car = 3;
    public string buycarro = "buycarro3";
    public Transform pos_buycarro;

    public Transform estaciona_car1;
    public Transform estaciona_car2;
    public Transform estaciona_car3;
    void Start()
    {
        // SetActive does not return early, so the placement below still runs for a car that was
        // not bought.
        if (!PlayerPrefs.HasKey(buycarro))
        {
            this.gameObject.SetActive(false);
        }

        // A tipo_car outside 1 to 3 matches no case, and the car keeps its scene position.
        switch(tipo_car)
        {
            case 1:
            {
                car_um();
                break;
            }
            case 2:
            {
                car_dois();
                break;
            }
            case 3:
            {
                car_tres();
                break;
            }
        }        
    }

    void car_um()
    {
        if(PlayerPrefs.HasKey("estacionacar1"))
        {
            // localPosition is copied to localPosition, so the car sits on the spot only when both
            // share the same parent.
            this.gameObject.GetComponent<Transform>().localPosition = estaciona_car1.localPosition;
        }
    }

    void car_dois()
    {
        if(PlayerPrefs.HasKey("estacionacar2"))
        {
            this.gameObject.GetComponent<Transform>().localPosition = estaciona_car2.localPosition;
        }
    }
    
    void car_tres()
    {
        if(PlayerPrefs.HasKey("estacionacar3"))
        {
            this.gameObject.GetComponent<Transform>().localPosition = estaciona_car3.localPosition;
        }
    }
}
