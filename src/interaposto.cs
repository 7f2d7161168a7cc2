/*
 * Marks a fuel station trigger for cars tagged car1, car2 or car3. When one enters, it shows the
 * station UI, keeps that car in car_posto and sets verifica_posto to this station's number. When
 * one leaves, it hides the UI and sets verifica_posto back to 0.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class interaposto : MonoBehaviour
{
    /// <summary>
    /// This number goes into verifica_posto while a car is inside, so it should not be 0.
    /// </summary>
    public int number = 1;
    public GameObject ui_active;
    public GameObject car_posto;

    public int verifica_posto; 

    void Start()
    {
        ui_active.SetActive(false);
    }

    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("car1"))
        {
            ui_active.SetActive(true);
            car_posto = other.gameObject;
            verifica_posto = number;
        }
        // The three tag checks are separate ifs with the same body.
        if(other.gameObject.CompareTag("car2"))
        {
            ui_active.SetActive(true);
            car_posto = other.gameObject;
            verifica_posto = number;
        }
        if(other.gameObject.CompareTag("car3"))
        {
            ui_active.SetActive(true);
            car_posto = other.gameObject;
            verifica_posto = number;
        }
    }

    /// <summary>
    /// car_posto is not cleared on exit, so it keeps the last car that entered.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("car1"))
        {
            ui_active.SetActive(false);
            verifica_posto = 0;
        }
        if(other.gameObject.CompareTag("car2"))
        {
            ui_active.SetActive(false);
            verifica_posto = 0;
        }
        if(other.gameObject.CompareTag("car3"))
        {
            ui_active.SetActive(false);
            verifica_posto = 0;
        }
    }
}
