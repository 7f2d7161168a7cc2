/*
 * Lets the player character get into and out of a vehicle it has touched, using one door button.
 * Collisions with objects tagged car1, car2, car3 or truck store that vehicle in carrinho and show
 * the door button; Btn_Porta flips btn_porta, and Update checks that flag every frame. Entering
 * hands control to the vehicle's vehicle_enable and gasolina scripts and switches off the
 * character's movement, physics, audio and UI. Leaving is allowed only while
 * vehicle_enable.colisao_porta_car is false; it reverses these steps and moves the character to
 * the vehicle's pos_exit_car.
 */
using UnityEngine;
using UnityEngine.UI;

public class entervehiclemobile : MonoBehaviour
{
    /// <summary>
    /// True while the character is touching a tagged vehicle; only the collision callbacks set it.
    /// </summary>
    public bool enter_car;
    public bool btn_porta;
    
    public GameObject info_panel;
    public GameObject img_info;
    public Text txt_info_panel;
    
    /// <summary>
    /// Last vehicle touched. It keeps its reference after contact ends, so leaving still acts on
    /// the vehicle that was entered.
    /// </summary>
    GameObject carrinho;
    
    public bool dentro_carro;

    public GameObject[] desativa_objcts;
    
    public GameObject ui_car;
    public GameObject ui_mobile_control;
    public GameObject ui_player;

    public GameObject ui_porta_carro;
    /// <summary>
    /// True for car1 to car3 contacts and false for truck; it decides whether desativa_objcts[1] is
    /// shown on entry.
    /// </summary>
    public bool ativa_gas;

    void Start()
    {
        ui_porta_carro.SetActive(false);
    }
    /// <summary>
    /// The same button both enters and leaves; Update acts on the new value on its next frame.
    /// </summary>
    public void Btn_Porta()
    {
        if(btn_porta == false)
        {
            btn_porta = true;
        }
        else
        {
            btn_porta = false;
        }
    }
    void Update()
    {
        // Runs every frame while both flags stay true, so the entry steps are applied again each
        // frame rather than once.
        if(btn_porta == true && enter_car == true)
        {
            dentro_carro = true;
            carrinho.GetComponent<vehicle_enable>().ativa_car_script = true;
            
            // desativa_objcts[1] is shown only when ativa_gas is set, yet gasolina is enabled for
            // trucks as well.
            if(ativa_gas == true){ desativa_objcts[1].SetActive(true); }
            carrinho.GetComponent<gasolina>().enabled = true;
            
            this.gameObject.GetComponent<mobilecontrol>().enabled = false;
            
            this.gameObject.GetComponent<Rigidbody>().useGravity = false;
            this.gameObject.GetComponent<CapsuleCollider>().enabled = false;
            
            this.gameObject.GetComponent<AudioSource>().enabled = false;
            
            this.gameObject.GetComponent<mobilecontrol>()._audio_run.enabled = false;
            desativa_objcts[0].SetActive(false);
            ui_player.SetActive(false);
            ui_car.SetActive(true);
        }
        // Leaving needs the button toggled back off while dentro_carro is set.
        if(btn_porta == false & dentro_carro == true)
        {
            // A true colisao_porta_car blocks the exit and shows the info panel instead; the check
            // repeats every frame until it clears or the button is pressed again.
            if(carrinho.GetComponent<vehicle_enable>().colisao_porta_car == false)
            {
                dentro_carro = false;
                ativa_gas = false;
                ui_porta_carro.SetActive(false);
                
                carrinho.GetComponent<vehicle_enable>().ativa_car_script = false;
            
                carrinho.GetComponent<gasolina>().enabled = false;
            
                carrinho.GetComponent<vehicle_enable>().para_carro = true; 
            
            
                this.transform.position = carrinho.GetComponent<vehicle_enable>().pos_exit_car.position;
            
            
                this.gameObject.GetComponent<mobilecontrol>().enabled = true;
            
                this.gameObject.GetComponent<CapsuleCollider>().enabled = true;
            
                this.gameObject.GetComponent<Rigidbody>().useGravity = true;
            
                this.gameObject.GetComponent<AudioSource>().enabled = true;
            
                this.gameObject.GetComponent<mobilecontrol>()._audio_run.enabled = true;
                desativa_objcts[0].SetActive(true);
                desativa_objcts[1].SetActive(false);
                
                // Switching ui_mobile_control off and then on in the same frame reactivates it
                // after the car UI has been hidden.
                ui_mobile_control.SetActive(false);
                ui_player.SetActive(true);
                ui_car.SetActive(false);
                ui_mobile_control.SetActive(true);
            }else
            {
                info_panel.SetActive(true);
                img_info.SetActive(true);
                txt_info_panel.text = "IMPOSSÍVEL ABRIR PORTA!";
            }           
        }        
    }
    void OnCollisionEnter(Collision collisionInfo)
    {
        // The four tag checks differ only in ativa_gas, which is false for truck.
        if(collisionInfo.gameObject.CompareTag("car1"))
        {
            enter_car = true;
            ativa_gas = true;
            carrinho = collisionInfo.gameObject;
            
            ui_porta_carro.SetActive(true);
        }
        if(collisionInfo.gameObject.CompareTag("car2"))
        {
            enter_car = true;
            ativa_gas = true;
            carrinho = collisionInfo.gameObject;
            
            ui_porta_carro.SetActive(true);
        }
        if(collisionInfo.gameObject.CompareTag("car3"))
        {
            enter_car = true;
            ativa_gas = true;
            carrinho = collisionInfo.gameObject;
            
            ui_porta_carro.SetActive(true);
        }
        if(collisionInfo.gameObject.CompareTag("truck"))
        {
            enter_car = true;
            ativa_gas = false;
            carrinho = collisionInfo.gameObject;
            
            ui_porta_carro.SetActive(true);
        }
    }
    /// <summary>
    /// Only enter_car, ativa_gas and the button are reset here; carrinho keeps its reference.
    /// </summary>
    void OnCollisionExit(Collision collisionInfo)
    {
        if(collisionInfo.gameObject.CompareTag("car1"))
        {
            enter_car = false;
            ativa_gas = false;
            ui_porta_carro.SetActive(false);
        }
        if(collisionInfo.gameObject.CompareTag("car2"))
        {
            enter_car = false;
            ativa_gas = false;
            ui_porta_carro.SetActive(false);
        }
        if(collisionInfo.gameObject.CompareTag("car3"))
        {
            enter_car = false;
            ativa_gas = false;
            ui_porta_carro.SetActive(false);
        }
        if(collisionInfo.gameObject.CompareTag("truck"))
        {
            enter_car = false;
            ativa_gas = false;
            ui_porta_carro.SetActive(false);
        }
    }
}
