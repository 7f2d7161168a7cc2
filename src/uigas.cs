/*
 * Handles the mechanic button of the fuel panel. If the cash component holds at least 30, it takes
 * 30, saves the balance under "cash", shows the fade object and, after 3.3 seconds, moves the car
 * chosen by tag_car to the fuel station. If not, it shows the no-money object. gasolina's Start
 * sets tag_car to that car's fuel key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class uigas : MonoBehaviour
{
    public Transform pos_postogasolina;
    public GameObject cash_panel;
    public GameObject fade_in;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject sem_money;
    public string tag_car;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Btn_mecanico()
    {
        if(cash_panel.GetComponent<cash>().cash_ >= 30)
        {
            cash_panel.GetComponent<cash>().cash_ -= 30;
            PlayerPrefs.SetInt("cash", cash_panel.GetComponent<cash>().cash_);
            fade_in.SetActive(true);
            StartCoroutine("Posicao_car");
        }
        else
        {
            sem_money.SetActive(true);
        }
    }

    IEnumerator Posicao_car()
    {
        yield return new WaitForSeconds(3.3f);
        // tag_car must match one of these three strings exactly; any other value moves no car even
        // though the 30 has been paid.
        if(tag_car == "gas_car1")
        {
            // World position is copied here, and the fuel level is not changed.
            car1.GetComponent<Transform>().position = pos_postogasolina.position;
        }
        
        if(tag_car == "gas_car2")
        {
            car2.GetComponent<Transform>().position = pos_postogasolina.position;
        }
        
        if(tag_car == "gas_car3")
        {
            car3.GetComponent<Transform>().position = pos_postogasolina.position;
        }        
    }
}
