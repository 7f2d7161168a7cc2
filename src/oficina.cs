/*
 * Runs the paint panel for the car held by the interaoficina on intera_oficina. Each enable hides
 * the two uis_Desativa objects, fetches that car and its savetuning tag, clears the chosen colour
 * and reads the cash component's balance. The Paint methods recolour the car's mat_car and name
 * the colour, Save charges 100 and stores cash and colour in PlayerPrefs, and Exit reverses the
 * setup and resumes normal time.
 */
using UnityEngine;
using UnityEngine.UI;
public class oficina : MonoBehaviour {
    
    public GameObject intera_oficina;
    public GameObject cash_panel;
    public GameObject txt_comprado, img_compra;
    public GameObject[] uis_Desativa;
    public GameObject _camera;
    public Text txt_cash;
    GameObject carro;
    

     public string carro_cor = "vazio";

    
    string carro_tag;
     int cash;

    /// <summary>
    /// Calls Start on each enable, so a reopened panel picks up the car that interaoficina
    /// currently holds.
    /// </summary>
    private void OnEnable() {
       Start();
    }
   
    private void Start() {
       // uis_Desativa needs at least two entries here and in Exit.
       uis_Desativa[0].SetActive(false);
       uis_Desativa[1].SetActive(false);
        carro = intera_oficina.GetComponent<interaoficina>().carro;
        carro_tag = carro.GetComponent<savetuning>().car_tag;
        // No colour is picked on opening; cash is taken here and after each charge.
        carro_cor = "vazio";
        cash = cash_panel.GetComponent<cash>().cash_;

        txt_cash.text = "$" + cash_panel.GetComponent<cash>().cash_;
    }
    public void Paint_Vermelho() {
        
        // The material changes at once; Save only decides whether the choice is charged and
        // stored.
        carro.GetComponent<savetuning>().mat_car.color = Color.red;
        carro_cor = "vermelho";
        
    }

    public void Paint_Verde() {
         
         carro.GetComponent<savetuning>().mat_car.color = Color.green;
         carro_cor = "verde";
    }
    public void Paint_Amarelo() {
        
        carro.GetComponent<savetuning>().mat_car.color = Color.yellow;
        carro_cor = "amarelo";
        
    }

    public void Paint_Azul() {
        
        carro.GetComponent<savetuning>().mat_car.color = Color.blue;
        carro_cor = "azul";
        
    }

    public void Paint_Preto() {
        
        carro.GetComponent<savetuning>().mat_car.color = Color.black;
        carro_cor = "preto";
        
    }

     public void Paint_Branco() {
         
         carro.GetComponent<savetuning>().mat_car.color = Color.white;
         carro_cor = "branco";
         
    }

    public void Save() {
        
        // "vazio" is what Start sets, so Save does nothing until a Paint method has run.
        if (carro_cor != "vazio")
        {
            if (cash_panel.GetComponent<cash>().cash_ >= 100)
            {
                // A colour equal to the one already saved for this car is not charged and shows no
                // message.
                if (carro_cor != PlayerPrefs.GetString(carro_tag))
                {
                    // The compound assignment lowers the cash component's cash_ and copies the new
                    // value into the local field. For example, 250 becomes 150 in both, and that
                    // value is then saved under "cash".
                    cash = cash_panel.GetComponent<cash>().cash_ -= 100;
                    PlayerPrefs.SetInt("cash", cash);
                
                    txt_comprado.SetActive(true);
                    img_compra.SetActive(true);
                    txt_comprado.GetComponent<Text>().text = "COMPRADO!";
                    PlayerPrefs.SetString(carro_tag, carro_cor);

                    

                }
                
            }else
            {
            
            txt_comprado.SetActive(true);
            img_compra.SetActive(true);
            txt_comprado.GetComponent<Text>().text = "DINHEIRO INSUFICIENTE!";
            }

        }
        
    }
    
    public void Exit() {
        
        carro.GetComponent<savetuning>().enabled = true;
        _camera.SetActive(false);
        Time.timeScale = 1;
        gameObject.SetActive(false);

        uis_Desativa[0].SetActive(true);
        uis_Desativa[1].SetActive(true);

    }
    

}
