/*
 * Hides its GameObject on Start; Desativa_ui hides it again and sets desativa_ui to true.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;



public class notifica : MonoBehaviour
{


    public bool desativa_ui;



    private void Start()
    {
        gameObject.SetActive(false);
        
        
    }


    private void Update()
    {

    }


    public void Desativa_ui()
    {
        gameObject.SetActive(false);
        // Stays true afterward, since nothing here resets it.
        desativa_ui = true;
        
    }

}
