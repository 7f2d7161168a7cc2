/*
 * Shows the float saved under "Horas", which holding Q overwrites with timegame's time_sec;
 * Save_money stores the cash component's balance under "cash".
 */
using UnityEngine;
using UnityEngine.UI;

public class savegame : MonoBehaviour {

    public GameObject escript, cash_painel_script;
    
    float horas;
    int valorb;
    public UnityEngine.UI.Text txt;

    string save;

    public bool save_game;

    private void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        // The label is set before the read below, so it shows the previous frame's value.
        txt.text = horas.ToString();
        horas = PlayerPrefs.GetFloat("Horas");
        

         if (Input.GetKey(KeyCode.Q))
         {
             PlayerPrefs.SetFloat("Horas", escript.GetComponent<timegame>().time_sec);
         }

       
    }
    public void Save_money() {
       
        PlayerPrefs.SetInt("cash", cash_painel_script.GetComponent<cash>().cash_);
    }
}
