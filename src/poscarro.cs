using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class poscarro : MonoBehaviour {
    
    public Transform pos_car;
    public GameObject cam_oficina;

    
    GameObject carro;
    string tag_carro;
     /// <summary>
     /// The tag comes from interaoficina on this same object. FindWithTag returns null if no object
     /// carries it. This runs on each enable, so each car sent out is placed.
     /// </summary>
     private void OnEnable() {
        tag_carro = gameObject.GetComponent<interaoficina>().car_tag;
        carro = GameObject.FindWithTag(tag_carro);
        StartCoroutine("Ui_desable");
    
    }

    private void Update() {
         

    }

    IEnumerator Ui_desable() {
        // WaitForSeconds uses scaled time, so the timeScale of 0 or 0.1 set by the workshop
        // stretches or stalls this wait.
        yield return new WaitForSeconds(2.8f);
        carro.GetComponent<savetuning>().enabled = true;
        cam_oficina.SetActive(false);
        carro.GetComponent<Transform>().position = pos_car.position;

        StartCoroutine("Script_desable");
    }

     IEnumerator Script_desable() {
        yield return new WaitForSeconds(2f);
        // Switches this component off two seconds after the car is placed.
        gameObject.GetComponent<poscarro>().enabled = false;
        
    }
}
