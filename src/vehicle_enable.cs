/*
 * Every frame, mirrors ativa_car_script onto the car component and the exit marker, and while it
 * is on copies the marker's col_exitcar flag into colisao_porta_car. Setting para_carro freezes
 * the rigidbody; after two seconds the Desativa coroutine frees it and clears the flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vehicle_enable : MonoBehaviour
{

    public bool ativa_car_script,colisao_porta_car;

    public Transform cabeca_car;
    public Transform pos1_car;
    public Transform pos2_car, pos3_car;
    public Transform pos_exit_car;

    public GameObject posicao_car_exit;

    public bool para_carro;

    /// <summary>
    /// Driving and the exit marker start off until ativa_car_script is set.
    /// </summary>
    void Start()
    {
        gameObject.GetComponent<car>().enabled = false;
        posicao_car_exit.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (ativa_car_script)
        {
            gameObject.GetComponent<car>().enabled = true;
            posicao_car_exit.SetActive(true);
            colisao_porta_car = posicao_car_exit.GetComponent<col_exitcar>().colidir_exit_car;
        }
        else
        {
            gameObject.GetComponent<car>().enabled = false;
            posicao_car_exit.SetActive(false);
        }

        if (para_carro)
        {
            // Called on every frame the flag is set, so a new coroutine starts on each of those
            // frames.
            Para_carro();
        }

    }

    void Para_carro()
    {
        gameObject.GetComponent<Rigidbody>().isKinematic = true;

        StartCoroutine("Desativa");
    }

   IEnumerator Desativa()
    {
        yield return new WaitForSeconds(2f);
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        para_carro = false;
    }

}
