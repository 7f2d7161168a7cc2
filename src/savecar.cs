/*
 * Tracks which car is parked in one house garage, using the PlayerPrefs key in casa to hold 1, 2
 * or 3. At start the saved car is moved to the garage spot, and its desativa flag is set so no
 * parked message shows for it. When a car tagged car1 to car3 enters, its number is saved under
 * casa, its "estacionacar" key is removed, and the message shows unless flagged. When the recorded
 * car leaves, casa is deleted and its "estacionacar" key is written; loadcar reads that key to
 * place the car at its street spot.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class savecar : MonoBehaviour
{
    /// <summary>
    /// Each garage needs its own key, or two garages would overwrite each other's record.
    /// </summary>
    public string casa = "carrosalvacasa2";


    public GameObject carro1;
    public GameObject carro2;
    public GameObject carro3;
    public Transform garage_casa;
    public GameObject info_panel;
    public GameObject img_info_icon;
    public Text txt_infopanel;

    float time;

    bool desativa_um;
    bool desativa_dois;
    bool desativa_tres;

    void Start()
    {
        
        // A stored value outside 1 to 3 moves no car.
        if(PlayerPrefs.HasKey(casa))
        {
            if(PlayerPrefs.GetInt(casa) == 1)
            {
                carro1.GetComponent<Transform>().localPosition = garage_casa.localPosition;
                desativa_um = true;
            }
            if(PlayerPrefs.GetInt(casa) == 2)
            {
                carro2.GetComponent<Transform>().localPosition = garage_casa.localPosition;
                desativa_dois = true;
            }
            if(PlayerPrefs.GetInt(casa) == 3)
            {
                carro3.GetComponent<Transform>().localPosition = garage_casa.localPosition;
                desativa_tres = true;
            }
            
        }
    }

    void Estacionado ()
    {
        info_panel.SetActive(true);
        img_info_icon.SetActive(true);
        txt_infopanel.text = "CARRO ESTACIONADO.";
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("car1"))
        {
            // Entering overwrites any earlier number, so one garage records one car.
            PlayerPrefs.SetInt(casa, 1);
            PlayerPrefs.DeleteKey("estacionacar1");
            if(!desativa_um)
            Estacionado();
        }
        
        if(other.gameObject.CompareTag("car2"))
        {
            PlayerPrefs.SetInt(casa, 2);
            PlayerPrefs.DeleteKey("estacionacar2");
            if(!desativa_dois)
            Estacionado();
        }
        
        if(other.gameObject.CompareTag("car3"))
        {
            PlayerPrefs.SetInt(casa, 3);
            PlayerPrefs.DeleteKey("estacionacar3");
            if(!desativa_tres)
            Estacionado();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("car1"))
        {
            // This compares against the value stored now, so an exit clears the record only for
            // the car that entered last.
            if (PlayerPrefs.GetInt(casa) == 1)
            {
                PlayerPrefs.DeleteKey(casa);
                // The car number is stored, but loadcar tests only whether the key exists.
                PlayerPrefs.SetInt("estacionacar1", 1);
                // Clearing the flag lets the parked message show on the car's next entry.
                desativa_um = false;                
            }
            
        }
        
        if(other.gameObject.CompareTag("car2"))
        {
            if (PlayerPrefs.GetInt(casa) == 2)
            {
                PlayerPrefs.DeleteKey(casa);
                PlayerPrefs.SetInt("estacionacar2", 2);
                desativa_dois = false;
            
            }
            
            
        }
        
        if(other.gameObject.CompareTag("car3"))
        {
            if (PlayerPrefs.GetInt(casa) == 3)
            {
                PlayerPrefs.DeleteKey(casa);
                PlayerPrefs.SetInt("estacionacar3", 3);
                desativa_tres = false;
            
            }
        }
    }
}
