/*
 * Handles sleeping in a house: Dormir starts a fade, pauses the timegame clock and reads the saved
 * hour and hunger, then a coroutine finishes the sleep after 3.2 seconds. The coroutine moves the
 * player to one of two spots, advances time by eight hours, restores sleep, saves the day and
 * restarts the clock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class uicasa : MonoBehaviour
{
    
    public GameObject fade_in;
    public GameObject obj_hora_data;

    public Transform pos_dome1;
    public Transform pos_dome2;

    public GameObject player;

    public int id;

    int hora;
    int fome;

    public void Dormir()
    {
        fade_in.SetActive(true);
        StartCoroutine("Posicao_player");

        hora = PlayerPrefs.GetInt("hora");
        fome = PlayerPrefs.GetInt("fome");

        obj_hora_data.GetComponent<timegame>().enabled = false;
    }
    IEnumerator Posicao_player()
    {
        yield return new WaitForSeconds(3.2f);

        if(id == 1)
        {
            player.GetComponent<Transform>().position = pos_dome1.position;
        }else
        {
            player.GetComponent<Transform>().position = pos_dome2.position;
        }      

        // Example: saved hour 20 becomes 28; timegame wraps it to 04 of the next day on its next
        // frame.
        obj_hora_data.GetComponent<timegame>().horas += 8;

        PlayerPrefs.SetInt("hora", hora + 8);
        PlayerPrefs.SetInt("sono", 100);
        
        
        // Hunger drops by 40 only when it is above 40; for example, 55 becomes 15, while 30 is
        // left unchanged.
        if(fome > 0 && fome > 40)
        {
             PlayerPrefs.SetInt("fome", fome - 40);
        }   

        PlayerPrefs.SetInt("dia", obj_hora_data.GetComponent<timegame>().day_int);

        obj_hora_data.GetComponent<timegame>().enabled = true;
    }
}
