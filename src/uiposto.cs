/*
 * Runs a fuel-station refuelling panel. When enabled, it takes the car from whichever of two pump
 * objects reports verifica_posto == 1, then loads that car's saved fuel and the player's money.
 * Each frame it redraws the gauge. While refuelling is on and at least 2 money remains, it adds 3
 * fuel every two seconds and charges 2 through Cobra. Abastecer toggles refuelling from a button,
 * and the fuel and money values are written to PlayerPrefs as they change.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class uiposto : MonoBehaviour
{

    public Image img_gasolina; 
    public Text txt_gasolina;
    public Text cash_gato;
    public Text gas_add;

    public Image img_btn_gas;
    public Text txt_btn_gas;
    public GameObject intera_posto1;
    public GameObject intera_posto2;
    public GameObject cash_panel;
    public GameObject info_panel;
	public Text txt_info_panel;

	private GameObject carro;
    private string stg_savegas;
    private float f_gasolina;
    private float f_time;
    private bool abastcer;
    private int int_litros_gas;
    private int int_cash_gasto;
    private int dinheiro;


    /// <summary>
    /// Start and Update are called by hand so that each reopening of the panel selects the car
    /// again and resets the counters, because Unity runs Start by itself only once.
    /// </summary>
    private void OnEnable(){
        Start();
        Update();
    }
    private void Start(){
		this.gameObject.SetActive(true);      
 		
 		// If the first pump does not report 1, the second pump's car is used.
 		if(intera_posto1.GetComponent<interaposto>().verifica_posto == 1)
 		{
 		carro = intera_posto1.GetComponent<interaposto>().car_posto;
     	}
 		else
 		{
 		carro = intera_posto2.GetComponent<interaposto>().car_posto;
     	}
		
        stg_savegas = carro.GetComponent<gasolina>().gas_car;
    
        abastcer = false;

		img_btn_gas.enabled = false;
        txt_btn_gas.text = "ABASTECER";
        cash_gato.text = "-$0,00";
        gas_add.text = "+0 L";
        f_time = 0f;
        int_litros_gas = 0;
        int_cash_gasto = 0;

        // The level is read from PlayerPrefs under the car's own key; a new car's tank, with
        // nothing saved, is full, as in gasolina.
        f_gasolina = PlayerPrefs.GetFloat(stg_savegas, 100);

        dinheiro = cash_panel.GetComponent<cash>().cash_;
    }
    private void Update(){
        txt_gasolina.text = f_gasolina + "%";
        img_gasolina.fillAmount = f_gasolina/100;
        img_btn_gas.fillAmount = f_gasolina/100;
        print(f_time);

        if(f_gasolina > 100)
        {
            f_gasolina = 100;
        }
        if(abastcer == true && dinheiro >= 2)
        {
            // Halving deltaTime makes f_time reach 1 after two seconds. For example, from 40 the
            // tank reads 43 after 2 s and 46 after 4 s, costing 2 each step.
            f_time += Time.deltaTime/2;
            if(f_gasolina < 100)
            {
                if(f_time >= 1)
                {
                    f_gasolina += 3;
                    carro.GetComponent<gasolina>().gas = f_gasolina;
                    PlayerPrefs.SetFloat(stg_savegas, f_gasolina);

                    Cobra();

                    f_time = 0;
                }
            }
            else
            {
                // Once the tank is full, refuelling stops, and both the car and the save are set
                // to exactly 100.
                abastcer = false;
                carro.GetComponent<gasolina>().gas = 100;
                PlayerPrefs.SetFloat(stg_savegas, 100);
            }
        }
        else
        {
			txt_btn_gas.text = "ABASTECER";
			img_btn_gas.enabled = false;
			
			if(dinheiro < 2)
			{
				info_panel.SetActive(true);
				txt_info_panel.text = "DINHEIRO INSUFICIENTE!";
			}
			
		}
    }
    public void Abastecer(){
        // With a full saved tank the button does nothing.
        if(PlayerPrefs.GetFloat(stg_savegas, 100) < 100)
        {
            if(abastcer == false)
            {
                txt_btn_gas.text = "PARAR";
                abastcer = true;

                img_btn_gas.enabled = true;
            }
            else
            {
                txt_btn_gas.text = "ABASTECER";
                abastcer = false;

                img_btn_gas.enabled = false;
            }    
        }
    }
    private void Cobra(){
        int_litros_gas += 3;
        int_cash_gasto += 2;
        gas_add.text = "+" + int_litros_gas + " L";
        cash_gato.text = "-$" + int_cash_gasto + ",00";


        // The 2 is taken from the cash component's own field, and the local copy is kept in step
        // with it.
        dinheiro = cash_panel.GetComponent<cash>().cash_ -= 2;
        PlayerPrefs.SetInt("cash",dinheiro);

    }
    public void Exit()
    {
		this.gameObject.SetActive(false);
						
    }
}
