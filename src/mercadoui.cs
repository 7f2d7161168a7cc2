using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Market screen. Each purchase adds one to the same PlayerPrefs key the inventory reads, and takes
/// the price from both the cash component on cash_panel and the saved "cash" value.
/// </summary>
public class mercadoui : MonoBehaviour
{
    public GameObject cash_panel, obj_cashAnimator;
    public Text txt_cashAnimator;
    public AudioSource _audio_register;
    //codigo do mercado
    public GameObject info_panel, img_infoFail, img_infoSuces;
    public Text txt_info;
    //-----------
    int cash, pao, batatafrita, hamburguer, arroz, frango, mingau, chocolate, biscoito, leite;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame. The purchase methods check and subtract from this copy rather than
        // reading "cash" again.
        cash = PlayerPrefs.GetInt("cash");
    }

    void No_cash()
    {
        info_panel.SetActive(true);
        img_infoFail.SetActive(true);
        txt_info.text = "DINHEIRO INSUFICIENTE!";
    }//end No_cash

    void Comprado()
    {
        info_panel.SetActive(true);
        img_infoSuces.SetActive(true);
        txt_info.text = "COMPRA CONCLUÍDA!";
    }//end Comprado

    void Audio_Cash_Register()
    {

        // Leaves a sound that is already playing alone, so quick repeated purchases do not restart
        // it.
        if (_audio_register.isPlaying == false)
        {
            _audio_register.Play();
        }//endif

    }// end  Audio_Cash_Register

    public void Pao_Dormido()
    {
        // The check is "at least the price": with exactly 5 cash the bread is bought and cash ends
        // at 0.
        if (cash >= 5)
        {
            pao = PlayerPrefs.GetInt("pao");//pao recebe variavel armazenada do inventario em pao
            PlayerPrefs.SetInt("pao", pao + 1);//soma +01 no salvar
            // This field and the saved "cash" must drop by the same amount, or the two values
            // drift apart.
            cash_panel.GetComponent<cash>().cash_ -= 5;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 5);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            // The label is fixed text, kept separately from the 5 deducted above. A price change
            // has to edit both places.
            txt_cashAnimator.text = "-$4,99";
        }//end if maior ou igual a 5
        else
        {
            // Only shows the failure panel; no item is added and no cash is taken.
            No_cash();
        }//end if menor 5
    }//end Pao_Dormido

    public void Batata_Frita()
    {
        if (cash >= 10)
        {
            // The key must stay "batatafrita" to match the inventory's Refresh and Batata_Comer.
            batatafrita = PlayerPrefs.GetInt("batatafrita");//batatafrita recebe variavel armazenada do inventario em batatafrita
            PlayerPrefs.SetInt("batatafrita", batatafrita + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 10;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 10);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$9,99";
        }//end if maior ou igual a 10
        else
        {
            No_cash();
        }//end if menor 10
    }//end Batata_Frita

    public void Hamburguer()
    {
        if (cash >= 15)
        {
            hamburguer = PlayerPrefs.GetInt("hamburguer");//hamburguer recebe variavel armazenada do inventario em hamburguer
            PlayerPrefs.SetInt("hamburguer", hamburguer + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 15;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 15);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$14,99";
        }//end if maior ou igual a 15
        else
        {
            No_cash();
        }//end if menor 15
    }//end Hamburguer

    public void Arroz()
    {
        if (cash >= 20)
        {
            arroz = PlayerPrefs.GetInt("arroz");//arroz recebe variavel armazenada do inventario em arroz
            PlayerPrefs.SetInt("arroz", arroz + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 20;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 20);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$19,99";
        }//end if maior ou igual a 20
        else
        {
            No_cash();
        }//end if menor 20
    }//end Arroz

    public void Frango()
    {
        if (cash >= 30)
        {
            frango = PlayerPrefs.GetInt("frango");//frango recebe variavel armazenada do inventario em frango
            PlayerPrefs.SetInt("frango", frango + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 30;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 30);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$29,99";
        }//end if maior ou igual a 30
        else
        {
            No_cash();
        }//end if menor 30
    }//end Frango

    public void Mingau()
    {
        // Same price as the hamburger, 15.
        if (cash >= 15)
        {
            mingau = PlayerPrefs.GetInt("mingau");//mingau recebe variavel armazenada do inventario em mingau
            PlayerPrefs.SetInt("mingau", mingau + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 15;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 15);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$14,99";
        }//end if maior ou igual a 15
        else
        {
            No_cash();
        }//end if menor 15
    }//end Mingau

    public void Chocolate()
    {
        if (cash >= 3)
        {
            chocolate = PlayerPrefs.GetInt("chocolate");//chocolate recebe variavel armazenada do inventario em chocolate
            PlayerPrefs.SetInt("chocolate", chocolate + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 3;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 3);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$2,99";
        }//end if maior ou igual a 3
        else
        {
            No_cash();
        }//end if menor 3
    }//end Chocolate

    public void Biscoito()
    {
        if (cash >= 4)
        {
            biscoito = PlayerPrefs.GetInt("biscoito");//biscoito recebe variavel armazenada do inventario em biscoito
            PlayerPrefs.SetInt("biscoito", biscoito + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 4;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 4);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$3,99";
        }//end if maior ou igual a 4
        else
        {
            No_cash();
        }//end if menor 4
    }//end Biscoito

    public void Leite()
    {
        if (cash >= 8)
        {
            leite = PlayerPrefs.GetInt("leite");//leite recebe variavel armazenada do inventario em leite
            PlayerPrefs.SetInt("leite", leite + 1);//soma +01 no salvar
            cash_panel.GetComponent<cash>().cash_ -= 8;//subtrai com o valor atualizado do inventario
            PlayerPrefs.SetInt("cash", cash - 8);//subtrai o valor gasto no item no salvar
            Audio_Cash_Register();
            obj_cashAnimator.SetActive(true);
            txt_cashAnimator.text = "-$7,99";
        }//end if maior ou igual a 8
        else
        {
            No_cash();
        }//end if menor 8
    }//end Leite

    public void Exit()
    {
        this.gameObject.SetActive(false);
    }
}//end class
