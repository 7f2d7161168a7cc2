/*
 * Starts the truck mission when enabled: it shows the info panel telling the player to enter the
 * truck, lets physics move the truck again and shows the mission UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class settruck : MonoBehaviour
{


    public Transform cabeca_car;
    public Transform pos1_car;
    public Transform pos2_car, pos3_car;
    public GameObject ui_missaotruck, info_panel;
    public Text txt_info;
    public GameObject _cam_segue;
    public GameObject _Player, _obj_player_visible;

    private bool colidi;
   


    private void OnEnable()
    {
        Start();
    }

    // Start is called before the first frame update
    void Start()
    {
        info_panel.SetActive(true);
        txt_info.text = "ENTRE NO CAMINHÃO!";
        // Undoes the freeze that resettruck and colicaminhao apply when a run ends.
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        ui_missaotruck.SetActive(true);
        
    }

    /// <summary>
    /// Takes the player out of the world for driving. Physics, collider, sound, movement and the
    /// visible model are turned off, dentro_carro is set, and the truck's head and seat transforms
    /// are handed to pos_car.
    /// </summary>
    private void DesativaPlayer()
    {
        _Player.GetComponent<Rigidbody>().isKinematic = true;
        _Player.GetComponent<BoxCollider>().enabled = false;
        _Player.GetComponent<AudioSource>().enabled = false;
        _Player.GetComponent<mobilecontrol>().enabled = false;
        _Player.GetComponent<mobilecontrol>()._audio_run.enabled = false;
        _obj_player_visible.SetActive(false);
        _Player.GetComponent<entervehiclemobile>().dentro_carro = true;
        _Player.GetComponent<pos_car>().cabeca_car = cabeca_car;
        _Player.GetComponent<pos_car>().pos1 = pos1_car;
        _Player.GetComponent<pos_car>().pos2 = pos2_car;
        _Player.GetComponent<pos_car>().pos3 = pos3_car;
    }
}
