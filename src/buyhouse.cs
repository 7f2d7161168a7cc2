/*
 * Runs the gate panel of a house: it switches between buy buttons and gate buttons, opens a gate
 * and sells the house. Start sets the layout from casa_id and from whether a PlayerPrefs key named
 * name_house exists, and OnEnable reruns it so the layout is worked out again each time the panel
 * is shown. Buy_Casa takes 3000 from the cash component, saves the new balance under "cash" and
 * writes the ownership key. Abrir_Portao starts the chosen gate's Animator and hides the panel.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class buyhouse : MonoBehaviour
{
    public string name_house;
    public int casa_id;
    public GameObject portao1;
    public GameObject portao;
    public GameObject[] btn_buy;
    public GameObject[] btn_portao;
    public GameObject[] house_Txt;
    public GameObject cash_panel;
    public GameObject obj_notificaton;
    public GameObject img_notification;
    public Text txt_notification;

    void OnEnable()
    {
        Start();
    }

    void Start()
    {
        // House id 1 never shows buy buttons or the house texts, whatever PlayerPrefs holds.
        if(casa_id == 1)
        {
            btn_buy[0].SetActive(false);
            btn_buy[1].SetActive(false);
            btn_portao[0].SetActive(true);
            btn_portao[1].SetActive(true);
            house_Txt[0].SetActive(false);
            house_Txt[1].SetActive(false);
        }
        else
        {
            // Ownership is only the presence of the key; its stored value is never read.
            if(PlayerPrefs.HasKey(name_house))
            {
                btn_buy[0].SetActive(false);
                btn_buy[1].SetActive(false);
                btn_portao[0].SetActive(true);
                btn_portao[1].SetActive(true);
            }
            else
            {
                btn_buy[0].SetActive(true);
                btn_portao[0].SetActive(false);
                btn_buy[1].SetActive(true);
                btn_portao[1].SetActive(false);
            }

            house_Txt[0].SetActive(true);
            house_Txt[1].SetActive(true);
        }        
    }

    public void Abrir_Portao()
    {
        if(casa_id == 1)
        {
            portao1.GetComponent<Animator>().enabled = true;
        }
        else
        {
            // Every id other than 1 animates the same portao object.
            portao.GetComponent<Animator>().enabled = true;
        }
        this.gameObject.SetActive(false);
    }

    public void Buy_Casa()
    {
        if(PlayerPrefs.GetInt("cash") >= 3000)
        {
            cash_panel.GetComponent<cash>().cash_ -= 3000;
            PlayerPrefs.SetInt("cash", cash_panel.GetComponent<cash>().cash_);
            // The house name is stored under itself, and that key is what Start tests with HasKey.
            PlayerPrefs.SetString(name_house, name_house);
            // Shows the gate buttons in place of the buy buttons, as for a house already owned.
            Start();
        }
        else
        {
            // When there is too little saved cash, a notification shows and nothing is deducted.
            obj_notificaton.SetActive(true);
            txt_notification.text = "DINHEIRO INSUFICIENTE!";
            img_notification.SetActive(true);
        }
    }
}
