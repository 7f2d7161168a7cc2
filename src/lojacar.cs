/*
 * Runs a car shop panel that sells three cars at fixed prices, paid from the cash value saved in
 * PlayerPrefs. Opening the panel hides two other canvases, disables the buttons of cars already
 * bought and shows the saved balance. A purchase deducts the price, saves the new balance and
 * calls EntregaCarro, which activates the bought car at its delivery marker, saves the purchase
 * key and closes the panel. Closing by purchase or by Sair brings the hidden canvases back, once
 * directly and once more through OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class lojacar : MonoBehaviour
{
    public GameObject obj_cash_panel;
    public GameObject dinheiro_insuficiente;
    public GameObject[] canvas;
    public GameObject panel_infopanel;
    public Text txt_infopanel;
    public GameObject img_infopanel;
    public Text txt_cash;
       
    public GameObject carro_1;
    public GameObject carro_2;
    public GameObject carro_3;

    public GameObject btn_buycar1;
    public GameObject btn_buycar2;
    public GameObject btn_buycar3;

    public Transform transf_car1;
    public Transform transf_car2;
    public Transform transf_car3;

    public GameObject[] MenUI_Entrega; //4 elementos
    
    /// <summary>
    /// Copy of the saved balance; purchases are checked against this copy, which is refreshed from
    /// PlayerPrefs in Start and after each sale.
    /// </summary>
    int cash;
    /// <summary>
    /// Which car EntregaCarro delivers: 0 after Start, 1 to 3 when set by the matching Comprar
    /// method.
    /// </summary>
    int carro;
    int i;
                 
   /// <summary>
   /// Calling Start on every activation refreshes the balance, the buttons and the delivery menu
   /// each time the shop is reopened.
   /// </summary>
   void OnEnable()
   {
       Start();
   }
   void OnDisable()
   {
       canvas[0].SetActive(true);
       canvas[1].SetActive(true);
   }
   void Start()
   {
       canvas[0].SetActive(false);
       canvas[1].SetActive(false); 
       
       
       // The key only needs to exist; EntregaCarro writes 1, so a bought car's button stays
       // disabled on later visits.
       if(PlayerPrefs.HasKey("buycarro1"))
       {
           btn_buycar1.GetComponent<Button>().interactable = false;
       }
       
       if(PlayerPrefs.HasKey("buycarro2"))
       {
           btn_buycar2.GetComponent<Button>().interactable = false;
       }
       
       if(PlayerPrefs.HasKey("buycarro3"))
       {
           btn_buycar3.GetComponent<Button>().interactable = false;
       }
       
       cash = PlayerPrefs.GetInt("cash");
       // Shown with a fixed ",00" suffix; for example, 1500 becomes $1500,00.
       txt_cash.text = "$"+cash+",00";
       
       i = 0;
       carro = 0;
       while(i<4)
       {
           MenUI_Entrega[i].SetActive(false);
           i++;
       }
       
   }     
   void Update_PlayerPrefs()
   {
       cash = PlayerPrefs.GetInt("cash");
   } 
   
   public void Comprar_1()
   {
       // For example, with 2000 saved the check passes, 200 is stored and $200,00 is shown; with
       // 1700 only the insufficient-money panel appears.
       if(cash >= 1800)
       {
           i = 0;
           carro = 1;
           while(i<4)
           {
             MenUI_Entrega[i].SetActive(true);
             i++; 
           }           
           
           PlayerPrefs.SetInt("cash", (cash - 1800));
           // Reloading from PlayerPrefs makes cash match the stored value before it is displayed.
           Update_PlayerPrefs();
           txt_cash.text = "$"+cash+",00";
           
          
           EntregaCarro();
       }
       else
       {
           dinheiro_insuficiente.SetActive(true);
       }       
   } 
    public void Comprar_2()
    {
       if(cash >= 2500)
       {
           i = 0;
           carro = 2;
           while(i<4)
           {
             MenUI_Entrega[i].SetActive(true);
             i++; 
           }  
           
           PlayerPrefs.SetInt("cash", (cash - 2500));
           Update_PlayerPrefs();
           txt_cash.text = "$"+cash+",00";
           
           
           EntregaCarro();           
       }
       else
       {
           dinheiro_insuficiente.SetActive(true);
       }   
    } 
    public void Comprar_3()
    {
       if(cash >= 4000)
       {
           i = 0;
           carro = 3;
           while(i<4)
           {
             MenUI_Entrega[i].SetActive(true);
             i++; 
           }  
           
           PlayerPrefs.SetInt("cash", (cash - 4000));
           Update_PlayerPrefs();
           txt_cash.text = "$"+cash+",00";
           
           
           EntregaCarro();           
       }
       else
       {
           dinheiro_insuficiente.SetActive(true);
       }           
    }
    
    void EntregaCarro()
    {
        // At most one branch matches, and each one ends by deactivating this object, which also
        // runs OnDisable.
        if(carro == 1)
        {
            carro_1.SetActive(true);
            // Copies the marker's localPosition, which puts the car on the marker only when both
            // share the same parent frame; rotation is left unchanged.
            carro_1.GetComponent<Transform>().localPosition = transf_car1.localPosition;
            PlayerPrefs.SetInt("buycarro1", 1);
            
            canvas[0].SetActive(true);
            canvas[1].SetActive(true);
            
            panel_infopanel.SetActive(true);
            txt_infopanel.text = "CARRO ENTREGUE!";
            img_infopanel.SetActive(true);
             
            this.gameObject.SetActive(false);
        }
        if(carro == 2)
        {
            carro_2.SetActive(true);
            carro_2.GetComponent<Transform>().localPosition = transf_car2.localPosition;
            PlayerPrefs.SetInt("buycarro2", 1);
            
            canvas[0].SetActive(true);
            canvas[1].SetActive(true);
            
            panel_infopanel.SetActive(true);
            txt_infopanel.text = "CARRO ENTREGUE!";
            img_infopanel.SetActive(true);
            
            this.gameObject.SetActive(false);            
        }
        if(carro == 3)
        {
            carro_3.SetActive(true);
            carro_3.GetComponent<Transform>().localPosition = transf_car3.localPosition;
            PlayerPrefs.SetInt("buycarro3", 1);
            
            canvas[0].SetActive(true);
            canvas[1].SetActive(true);
            
            panel_infopanel.SetActive(true);
            txt_infopanel.text = "CARRO ENTREGUE!";
            img_infopanel.SetActive(true);
            
            this.gameObject.SetActive(false);                 
        }
    }
    
    /// <summary>
    /// Leaves without buying; the canvases are restored here and again by OnDisable.
    /// </summary>
    public void Sair()
    {
        canvas[0].SetActive(true);
        canvas[1].SetActive(true);
        this.gameObject.SetActive(false);   
    }
}
