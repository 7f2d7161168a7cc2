/*
 * Truck driver job panel with the same layout as the builder panel. Start reads the day, keeps the
 * truck's car and settruck components off, and shows buttons from the saved job. Trabalhar, on
 * days 0 to 4 when diajob differs from today, saves the day and job, moves the truck to posicao,
 * closes the panel and enables settruck to start the mission. diajob is shared with pedreiro, so
 * only one job can be worked per day across both.
 */
using UnityEngine;
using UnityEngine.UI;

public class uijobtruck : MonoBehaviour
{
    public string emprego = "Caminhoneiro";
    public GameObject _fadein, obj_dia_horas ,_player,_truck;
    public GameObject[] ui_desativa;
    public Text txt_notifUI;
    public Transform posicao;


    private int dia;
    private void OnEnable()
    {
        Start();
    }

    private void Update()
    {
    }
    private void Start()
    {
        dia = obj_dia_horas.GetComponent<timegame>().day_int;
        txt_notifUI.enabled = false;
        // The truck stays undrivable until the mission starts.
        _truck.GetComponent<car>().enabled = false;
        _truck.GetComponent<settruck>().enabled = false;

        if (!PlayerPrefs.HasKey("emprego"))
        {
            ui_desativa[2].SetActive(true);
            ui_desativa[0].SetActive(false);
            ui_desativa[1].SetActive(false);
        }
        else
        {
            if (PlayerPrefs.GetString("emprego") == emprego)
            {
                ui_desativa[0].SetActive(true);
                ui_desativa[1].SetActive(true);
                ui_desativa[2].SetActive(false);
            }
            else
            {
                ui_desativa[2].SetActive(true);
                ui_desativa[0].SetActive(false);
                ui_desativa[1].SetActive(false);
            }

        }
    }


    public void Trabalhar()
    {
        // dia is read only in Start, so it holds the day from when the panel was last enabled.
        if(dia < 5)
        {
            if (PlayerPrefs.HasKey("diajob"))
            {
                if (dia != PlayerPrefs.GetInt("diajob"))
                {
                    PlayerPrefs.SetInt("diajob", dia);
                    PlayerPrefs.SetString("emprego", emprego);
                    _truck.SetActive(true);
                    // Copies posicao's local position, not its world position.
                    _truck.GetComponent<Transform>().localPosition = posicao.localPosition;
                    // The panel is deactivated before settruck is enabled, and the method still
                    // runs to its end.
                    this.gameObject.SetActive(false);
                    _truck.GetComponent<settruck>().enabled = true;
                }
                else
                {
                    txt_notifUI.enabled = true;
                    txt_notifUI.text = "SEM ENTREGAS DISPONÍVEIS.";
                }
            }
            else
            {
                PlayerPrefs.SetInt("diajob", dia);
                PlayerPrefs.SetString("emprego", emprego);
                _truck.SetActive(true);
                _truck.GetComponent<Transform>().localPosition = posicao.localPosition;

                this.gameObject.SetActive(false);
                _truck.GetComponent<settruck>().enabled = true;
            }

        }
        else
        {
            txt_notifUI.enabled = true;
            txt_notifUI.text = "VOLTE DURANTE A SEMANA.";
        }

    }
    /// <summary>
    /// Only the job key is deleted; diajob remains.
    /// </summary>
    public void Demitir()
    {
        PlayerPrefs.DeleteKey("emprego");
        txt_notifUI.enabled = true;
        txt_notifUI.text = "DEMISSÃO ACEITA!";
        ui_desativa[2].SetActive(true);
        ui_desativa[0].SetActive(false);
        ui_desativa[1].SetActive(false);
    }

    public void Candidatar()
    {
        if (!PlayerPrefs.HasKey("emprego"))
        {
            txt_notifUI.enabled = true;
            txt_notifUI.text = "PARABÉNS! NOVO EMPREGO.";
            ui_desativa[0].SetActive(true);
            ui_desativa[1].SetActive(true);
            ui_desativa[2].SetActive(false);
            PlayerPrefs.SetString("emprego", emprego);

        }
        else
        {
            txt_notifUI.enabled = true;
            txt_notifUI.text = "VOCÊ JA TEM UM EMPREGO.";
        }
    }

    
}
