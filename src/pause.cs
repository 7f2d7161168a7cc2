/*
 * Pause screen that mutes audio and hides two canvases when enabled, then shows the main pause
 * panel with the saved cash and job. It switches between the pause, settings and code panels, and
 * applies a code typed in txt_codigo by changing saved PlayerPrefs or scene objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class pause : MonoBehaviour
{
    public Text txt_cash, txt_cashGame, txt_emprego, txt_codigo;
    public GameObject _canvas_fps, objRain;
    public AudioSource audioRain;
    public GameObject[] Deativa_canvas;
    public GameObject[] Ativa_codigo;
    public GameObject panel_pause, panel_configuracao, panel_codigos;
    int ativa_panel;

    void OnEnable()
    {
        // Calling Start here refreshes the cash and job text on every opening, not only the first.
        Start();

        AudioListener.volume = 0;
    }

    /// <summary>
    /// Undoes Start's hiding of entries 0 and 1 and closes entries 2–4, so Deativa_canvas needs
    /// five entries. The volume goes back to the saved "audio" choice (1 when none is saved).
    /// </summary>
    void OnDisable()
    {
        AudioListener.volume = PlayerPrefs.GetInt("audio", 1);

        Deativa_canvas[0].SetActive(true);
        Deativa_canvas[1].SetActive(true);

        Deativa_canvas[2].SetActive(false);
        Deativa_canvas[3].SetActive(false);
        Deativa_canvas[4].SetActive(false);
    }

    void Start()
    {
        Deativa_canvas[0].SetActive(false);
        Deativa_canvas[1].SetActive(false);

        gameObject.SetActive(true);
        panel_pause.SetActive(true);

        ativa_panel = 0;

        txt_cash.text = "$" + PlayerPrefs.GetInt("cash") + ",00";

        if (PlayerPrefs.HasKey("emprego"))
        {
            txt_emprego.text = PlayerPrefs.GetString("emprego");
        }
        else
        {
            txt_emprego.text = "Desempregado";
        }
    }

    void Update()
    {

    }

    public void Configuracao()
    {
        // ativa_panel is 0 while the main pause panel shows; from 0 this opens settings, and from
        // 1 it closes every sub-panel and returns to the pause panel.
        if(ativa_panel == 0)
        {
            panel_codigos.SetActive(false);
            panel_pause.SetActive(false);
            panel_configuracao.SetActive(true);

            ativa_panel = 1;
        }
        else
        {
            panel_configuracao.SetActive(false);
            panel_codigos.SetActive(false);
            panel_pause.SetActive(true);

            ativa_panel = 0;
        }
    }

    public void Codigos()
    {
        // From 1, this also returns to the pause panel instead of switching, even when settings is
        // the panel that is open.
        if (ativa_panel == 0)
        {
            panel_configuracao.SetActive(false);
            panel_codigos.SetActive(true);
            panel_pause.SetActive(false);

            ativa_panel = 1;
        }
        else
        {
            panel_codigos.SetActive(false);
            panel_configuracao.SetActive(false);

            ativa_panel = 0;

            panel_pause.SetActive(true);
        }
    }

    public void Btn_ativarcodigos()
    {
        // Each matched code applies its change, shows the three Ativa_codigo objects and clears
        // the text; unmatched text changes nothing and stays in the field.
        if (txt_codigo.text == "E9POR6")
        {
            // Sets the balance to 9999 and refreshes both the pause and the in-game cash labels.
            PlayerPrefs.SetInt("cash", 9999);

            txt_cash.text = "$" + PlayerPrefs.GetInt("cash") + ",00";
            txt_cashGame.text = "$" + PlayerPrefs.GetInt("cash") + ",00";

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "WK3PSC")
        {
            // startlocal only checks that "casa2" exists, so once this is saved it places the
            // player at its other start point when it starts.
            PlayerPrefs.SetString("casa2", "casa2");

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "OAZQA4")
        {
            // Saves 1 under each of the three "buycarro" keys.
            PlayerPrefs.SetInt("buycarro1", 1);
            PlayerPrefs.SetInt("buycarro2", 1);
            PlayerPrefs.SetInt("buycarro3", 1);

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "J7EFES")
        {
            // Saves 2 under "dia"; the next code saves 3 instead.
            PlayerPrefs.SetInt("dia", 2);

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "J6EFES")
        {
            PlayerPrefs.SetInt("dia", 3);

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "1")
        {
            _canvas_fps.GetComponent<fps>().enabled = true;

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "2")
        {
            // Turns on the rain object and its sound for this scene only; nothing is saved.
            objRain.SetActive(true);
            audioRain.Play();

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);

            txt_codigo.text = "";
        }
        else
        if (txt_codigo.text == "29850000")
        {
            // Erases every saved key, including cash, audio and graficos, so startconfig writes
            // its defaults again on its next start.
            PlayerPrefs.DeleteAll();

            Ativa_codigo[0].SetActive(true);
            Ativa_codigo[1].SetActive(true);
            Ativa_codigo[2].SetActive(true);
            txt_codigo.text = "";
        }
    }

    public void Btn_Sair()
    {
        Application.Quit();
    }
}
