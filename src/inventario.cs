/*
 * Shows nine saved food counts and lets the player eat one item at a time, raising the saved
 * hunger value "fome" by an amount set per item and capped at 100. Start and Refresh load the
 * counts from PlayerPrefs into the int fields and labels. Refresh also disables both buttons of
 * any food whose count is zero. Each eat handler checks its cached count, decrements it, saves it,
 * plays a sound, writes the new hunger and calls Refresh. Setting pode_comer starts an eating bar,
 * which comer advances every frame from Update. While the panel is enabled, game time runs at 0.3
 * speed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class inventario : MonoBehaviour
{
    /// <summary>
    /// Shown together while the eating bar runs and hidden together when it completes.
    /// </summary>
    public GameObject Img_UiFundoComemdo, Img_Comemdo, Img_IconComendo;//time in 3
    /// <summary>
    /// Its fillAmount is time / 3, so it goes from 0 toward 1 as time goes from 0 to 3.
    /// </summary>
    public Image img_comendoFillamoun;
   
    /// <summary>
    /// Eating bar progress from 0 to 3, advanced only while pode_comer is true and reset to 0 in
    /// Start and when the bar completes.
    /// </summary>
    float time;
    /// <summary>
    /// Copy of the saved hunger, re-read every frame; the eat handlers compute the new value from
    /// this copy, not from PlayerPrefs.
    /// </summary>
    int fome;
    /// <summary>
    /// Set by any eat handler that succeeds; comer clears it once the bar completes.
    /// </summary>
    bool pode_comer;
   
   //inicio codigo inventario-----------------------------------
    bool ativa_ui;
    //-------------
    public Text txt_pao;
    /// <summary>
    /// Both buttons of a food are enabled or disabled together by Refresh.
    /// </summary>
    public Button btn_Pao1, btn_Pao2;
    /// <summary>
    /// Cached count that the handlers test before eating; it is reloaded from the saved key only by
    /// Refresh, so saved changes made while the panel is open appear after the next Refresh.
    /// </summary>
    int int_pao;
    //-------------
    public Text txt_batata;
    public Button btn_Batata1, btn_Batata2;
    int int_batata;
    //-------------
    public Text txt_hamburguer;
    public Button btn_hamburguer1, btn_hamburguer2;
    int int_hamburguer;
    //-------------
    public Text txt_arroz;
    public Button btn_arroz1, btn_arroz2;
    int int_arroz;
    //-------------
    public Text txt_frango;
    public Button btn_frango1, btn_frango2;
    int int_frango;
    //-------------
    public Text txt_mingau;
    public Button btn_mingau1, btn_mingau2;
    int int_mingau;
    //-------------
    public Text txt_chocolate;
    public Button btn_chocolate1, btn_chocolate2;
    int int_chocolate;
    //-------------
    public Text txt_biscoito;
    public Button btn_biscoito1, btn_biscoito2;
    int int_biscoito;
    //-------------
    public Text txt_leite;
    public Button btn_leite1, btn_leite2;
    int int_leite;
    //fim codigo inventario-----------------------------
    
    
    private void OnEnable()
    {
        // Calling Start here reloads counts and resets the eating state on every reopening; on the
        // first activation Unity also calls Start after OnEnable, so it runs twice then.
        Start();
        
        // Scaled time affects both Time.deltaTime in comer and WaitForSeconds in Para_Audio_Comer,
        // so the bar and the sound both last longer in real time while the panel is open.
        Time.timeScale = .3f;
    }

    private void OnDisable()
    {
        // Exit and Active both hide the panel with SetActive(false), so either one restores normal
        // speed here.
        Time.timeScale = 1.0f;
    }
    void Start()
    {
        Refresh();
        //inicio codigo inventario----------
        ativa_ui = false;
        //fim codigo inventario-------------

        pode_comer = false;
        // A bar interrupted by closing the panel restarts from zero here on the next reopening.
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Read before comer so a click during this frame uses the latest saved hunger.
        fome = PlayerPrefs.GetInt("fome");
        comer();
    }

    /// <summary>
    /// Reloads all nine counts, writes them to the labels, then enables each food's buttons unless
    /// its count is exactly zero; for example, eating the last pao leaves 0 and disables both pao
    /// buttons.
    /// </summary>
    void Refresh()
    {
        //inicio codigo inventario-------------------------------------
        int_pao = PlayerPrefs.GetInt("pao");
        int_batata = PlayerPrefs.GetInt("batatafrita");
        int_hamburguer = PlayerPrefs.GetInt("hamburguer");
        //--------------
        txt_pao.text = int_pao.ToString();
        txt_batata.text = int_batata.ToString();
        txt_hamburguer.text = int_hamburguer.ToString();
        //----------------
        int_arroz = PlayerPrefs.GetInt("arroz");
        int_frango = PlayerPrefs.GetInt("frango");
        int_mingau = PlayerPrefs.GetInt("mingau");
        //-------------------
        txt_arroz.text = int_arroz.ToString();
        txt_frango.text = int_frango.ToString();
        txt_mingau.text = int_mingau.ToString();
        //------------------
        int_chocolate = PlayerPrefs.GetInt("chocolate");
        int_biscoito = PlayerPrefs.GetInt("biscoito");
        int_leite = PlayerPrefs.GetInt("leite");
        //--------------
        txt_chocolate.text = int_chocolate.ToString();
        txt_biscoito.text = int_biscoito.ToString();
        txt_leite.text = int_leite.ToString();
        //-------------
        if (int_pao == 0)
        {
            btn_Pao1.interactable = false;
            btn_Pao2.interactable = false;
        }
        else
        {
            btn_Pao1.interactable = true;
            btn_Pao2.interactable = true;
        }
        //------------
        if (int_batata == 0)
        {
            btn_Batata1.interactable = false;
            btn_Batata2.interactable = false;
        }
        else
        {
            btn_Batata1.interactable = true;
            btn_Batata2.interactable = true;
        }
        //-----------
        if (int_hamburguer == 0)
        {
            btn_hamburguer1.interactable = false;
            btn_hamburguer2.interactable = false;
        }
        else
        {
            btn_hamburguer1.interactable = true;
            btn_hamburguer2.interactable = true;
        }
        //-----------
        if (int_arroz == 0)
        {
            btn_arroz1.interactable = false;
            btn_arroz2.interactable = false;
        }
        else
        {
            btn_arroz1.interactable = true;
            btn_arroz2.interactable = true;
        }
        //---------------
        if (int_frango == 0)
        {
            btn_frango1.interactable = false;
            btn_frango2.interactable = false;
        }
        else
        {
            btn_frango1.interactable = true;
            btn_frango2.interactable = true;
        }
        //------------------
        if (int_mingau == 0)
        {
            btn_mingau1.interactable = false;
            btn_mingau2.interactable = false;
        }
        else
        {
            btn_mingau1.interactable = true;
            btn_mingau2.interactable = true;
        }
        //----------------
        if (int_chocolate == 0)
        {
            btn_chocolate1.interactable = false;
            btn_chocolate2.interactable = false;
        }
        else
        {
            btn_chocolate1.interactable = true;
            btn_chocolate2.interactable = true;
        }
        //--------------
        if (int_biscoito == 0)
        {
            btn_biscoito1.interactable = false;
            btn_biscoito2.interactable = false;
        }
        else
        {
            btn_biscoito1.interactable = true;
            btn_biscoito2.interactable = true;
        }
        //--------------
        if (int_leite == 0)
        {
            btn_leite1.interactable = false;
            btn_leite2.interactable = false;
        }
        else
        {
            btn_leite1.interactable = true;
            btn_leite2.interactable = true;
        }
        //fim codigo inventario--------------------------------------------
    }
    /// <summary>
    /// Runs every frame but does nothing until an eat handler sets pode_comer.
    /// </summary>
    void comer()
    {
        if (pode_comer == true)
        {
            if (time < 3)
            {
                Img_UiFundoComemdo.SetActive(true);
                Img_IconComendo.SetActive(true);
                Img_Comemdo.SetActive(true);
                // Example: time 1.5 gives a half-filled bar; the value shown never reaches 1,
                // because the branch that runs once time is 3 or more hides the bar instead.
                img_comendoFillamoun.fillAmount = time / 3;
                // Multiplying by 3 makes time reach 3 after one second of scaled time, which is
                // about 3.3 real seconds at time scale 0.3.
                time += Time.deltaTime * 3;
            }//endif
            else
            {
                // Completion hides the bar and resets the state, so a later eat starts from an
                // empty bar.
                Img_UiFundoComemdo.SetActive(false);
                Img_IconComendo.SetActive(false);
                Img_Comemdo.SetActive(false);
                pode_comer = false;
                time = 0;
            }//endif n-esq
        }//endif pode_comer
    }//endcomer

    void Audio_Comer()
    {
        // Play restarts the clip if it is already playing, and each call also schedules its own
        // stop.
        gameObject.GetComponent<AudioSource>().Play();
        StartCoroutine("Para_Audio_Comer");
    }

    IEnumerator Para_Audio_Comer()
    {
        // WaitForSeconds counts scaled time, so at 0.3 speed the sound stops after about 3.3 real
        // seconds.
        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<AudioSource>().Stop();
    }
    //funções do codigo do inventario
    //---------------------------------------------------------------------------------------------------
    public void Pao_Comer()
    {
        // The guard keeps the count from going negative; with zero pao nothing happens, not even
        // Refresh.
        if (int_pao > 0)
        {
            pode_comer = true;
            int_pao -= 1;
            PlayerPrefs.SetInt("pao", int_pao);//salva valor no arquivo local

            Audio_Comer();
            // Example: fome 85 becomes 95, while fome 95 fails the test below and becomes 100. At
            // 100 or above nothing is written.
            if (fome < 100)//fome aumenta em 10 e barra de fome nao ultrapassa 100
            {
                if (fome < 91)
                {
                    PlayerPrefs.SetInt("fome", fome + 10);
                }//endif menor que 91
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }

            }//endif menor que 100
            // Refresh reloads the count just saved, updates the label and disables the buttons if
            // it reached zero.
            Refresh();

        }//endif para nao ficar negativo
    }//end Pao_Comer
    //-----------------------------------------------------
    public void Batata_Comer()
    {
        if (int_batata > 0)
        {
            pode_comer = true;
            int_batata -= 1;
            PlayerPrefs.SetInt("batatafrita", int_batata);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Adds 20 below 81, so 80 reaches 100 exactly; from 81 to 99 the value is set to
                // 100.
                if (fome < 81)
                {
                    PlayerPrefs.SetInt("fome", fome + 20);
                }//endif menor que 81
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 81
            }//endif menor que 100
            Refresh();
        }//endif int_batata
    }//end Batata_Comer
    //-------------------------------------------------------------
    public void Hamburguer()
    {
        if (int_hamburguer > 0)
        {
            pode_comer = true;
            int_hamburguer -= 1;
            PlayerPrefs.SetInt("hamburguer", int_hamburguer);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Adds 45 below 55, so 54 gives 99 and 55 gives 100.
                if (fome < 55)
                {
                    PlayerPrefs.SetInt("fome", fome + 45);
                }//endif menor que 55
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 55
            }//endif menor que 100
            Refresh();
        }//endif int_hamburguer
    }//Hamburguer
     //------------------------------------------------------------
    public void Arroz()
    {
        if (int_arroz > 0)
        {
            pode_comer = true;
            int_arroz -= 1;
            PlayerPrefs.SetInt("arroz", int_arroz);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Adds 70 below 31; 30 gives 100 and anything from 31 to 99 is capped at 100.
                if (fome < 31)
                {
                    PlayerPrefs.SetInt("fome", fome + 70);
                }//endif menor que 31
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 31
            }//endif menor que 100
            Refresh();
        }//endif int_arroz
    }//end Arroz
     //-------------------------------------------------------
    public void Frango()
    {
        if (int_frango > 0)
        {
            pode_comer = true;
            int_frango -= 1;
            PlayerPrefs.SetInt("frango", int_frango);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Frango always fills hunger to 100 when it was below 100, with no partial gain.
                PlayerPrefs.SetInt("fome", 100);
            }//endif menor que 100
        }//endif int_frango
        // Unlike the other handlers, Refresh here sits outside the count guard, so it also runs
        // when there is no frango.
        Refresh();
    }//end Frango
    //--------------------------------------------------------
    public void Mingau()
    {
        if (int_mingau > 0)
        {
            pode_comer = true;
            int_mingau -= 1;
            PlayerPrefs.SetInt("mingau", int_mingau);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Adds 50 below 51; 50 gives 100.
                if (fome < 51)
                {
                    PlayerPrefs.SetInt("fome", fome + 50);
                }//endif menor que 51
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 51
            }//endif menor que 100
            Refresh();
        }//endif int_mingau
    }//end Mingau
    //--------------------------------------------------------
    public void Chocolate()
    {
        if (int_chocolate > 0)
        {
            pode_comer = true;
            int_chocolate -= 1;
            PlayerPrefs.SetInt("chocolate", int_chocolate);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Adds 8 below 93; 92 gives 100 and 93 to 99 is capped.
                if (fome < 93)
                {
                    PlayerPrefs.SetInt("fome", fome + 8);
                }//endif menor que 93
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 93
            }//endif menor que 100
            Refresh();
        }//endif int_chocolate
    }//end Chocolate
     //-----------------------------------------------------------
    public void Biscoito()
    {
        if (int_biscoito > 0)
        {
            pode_comer = true;
            int_biscoito -= 1;
            PlayerPrefs.SetInt("biscoito", int_biscoito);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Same gain and cap as pao: adds 10 below 91.
                if (fome < 91)
                {
                    PlayerPrefs.SetInt("fome", fome + 10);
                }//endif menor que 91
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 91
            }//endif menor que 100
            Refresh();
        }//endif int_biscoito
    }//end Biscoito
     //-------------------------------------------------
    public void Leite()
    {
        if (int_leite > 0)
        {
            pode_comer = true;
            int_leite -= 1;
            PlayerPrefs.SetInt("leite", int_leite);//salva valor no arquivo local
            Audio_Comer();
            if (fome < 100)
            {
                // Adds 15 below 86; 85 gives 100.
                if (fome < 86)
                {
                    PlayerPrefs.SetInt("fome", fome + 15);
                }//endif menor que 86
                else
                {
                    PlayerPrefs.SetInt("fome", 100);
                }//endif maior que 86
            }//endif menor que 100
            Refresh();
        }//endif int_leite
    }//end leite
    //fim codigo inventario-------
    //------------------------
    public void Exit()
    {
        // Hiding the panel runs OnDisable, which restores the time scale.
        this.gameObject.SetActive(false);
    }//exit

    /// <summary>
    /// Toggles the panel by whether it is shown; ativa_ui can't tell, as showing the panel runs
    /// OnEnable, which calls Start, and Start sets ativa_ui back to false.
    /// </summary>
    public void Active()
    {
        if (this.gameObject.activeSelf)
        {
            ativa_ui = false;
            this.gameObject.SetActive(false);

        }//endif para desativa
        else
        {
            ativa_ui = true;
            this.gameObject.SetActive(true);

        }//end para ativa


    }//end active
    //fim codigo inventario
}//endclass
