/*
 * Builder job panel. Start sets the buttons from the saved job and reads the current day once from
 * timegame. Trabalhar starts a day's work on weekdays, days 0 to 4, when diajob differs from the
 * day: it saves the day, enables the two task objects and the job UI, and closes the panel. The
 * diajob key is also written by uijobtruck, so working either job blocks both for that day.
 * Candidatar and Demitir add or delete the emprego key and swap the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class pedreiro : MonoBehaviour
{
    public string emprego = "Pedreiro";
    public GameObject script_cash, obj_dia_horas, ui_jobpedreiro;
    public GameObject[] irct;
    public Text txt_notifUI;
    public GameObject[] ui_desativa;
    private int dia;

   

    private void OnEnable()
    {
        Start();
       
    }

    private void Start()
    {

        ui_jobpedreiro.SetActive(false);
        // dia is fixed here and changes later only with PageUp and PageDown in Update.
        dia = obj_dia_horas.GetComponent<timegame>().day_int;
        txt_notifUI.enabled = false;

        // The two task objects stay off until Trabalhar turns them on.
        irct[0].SetActive(false);
        irct[1].SetActive(false);


        if (PlayerPrefs.HasKey("emprego"))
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
        else
        {

            ui_desativa[2].SetActive(true);
            ui_desativa[0].SetActive(false);
            ui_desativa[1].SetActive(false);
        }



    }

    // Update is called once per frame
    void Update()
    {
        // PageDown and PageUp shift the local day by one, and it is printed each frame; the saved
        // day is untouched.
        if(Input.GetKeyDown(KeyCode.PageDown))
        {
            dia -= 1;
        }
        if(Input.GetKeyDown(KeyCode.PageUp))
        {
            dia += 1;
        }
        print(dia);

        
    }

    public void Trabalhar()
    {
        // Example: dia 2 with diajob 1 starts work and stores 2; pressing again on day 2 shows the
        // notice.
        if (dia < 5)
        {
            if (PlayerPrefs.HasKey("diajob"))
            {
                if (dia != PlayerPrefs.GetInt("diajob"))
                {
                    PlayerPrefs.SetInt("diajob", dia);
                    PlayerPrefs.SetString("emprego", emprego);
                    ui_jobpedreiro.SetActive(true);
                    irct[0].SetActive(true);
                    irct[1].SetActive(true);
                    this.gameObject.SetActive(false);
                }
                else
                {
                    txt_notifUI.enabled = true;
                    txt_notifUI.text = "TRABALHO NÃO DISPONÍVEL.";
                }
            }
            else
            {
                // First work ever: no diajob is saved yet, so work starts without the day check.
                PlayerPrefs.SetInt("diajob", dia);
                PlayerPrefs.SetString("emprego", emprego);
                irct[0].SetActive(true);
                irct[1].SetActive(true);
                ui_jobpedreiro.SetActive(true);

                this.gameObject.SetActive(false);
            }
           
        }
        else
        {
            txt_notifUI.enabled = true;
            txt_notifUI.text = "VOLTE DURANTE A SEMANA.";
        }

    }

    /// <summary>
    /// Only emprego is removed; diajob stays, so the once-a-day limit still applies.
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
