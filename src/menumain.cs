/*
 * Main menu that shows the saved cash and opens fixed external pages. It toggles the cash, credits
 * and settings panels while hiding other entries of ui_menus, which needs four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class menumain : MonoBehaviour
{
    public GameObject creditos_panel, maiscash_panel, config_panel;
    public Text txt_cash;
    public GameObject[] ui_menus;
    bool c_verifica;


    private void Start()
    {
        // A missing "cash" key reads as 0, which shows "$0,00".
        txt_cash.text = "$" + PlayerPrefs.GetInt("cash") + ",00";
    }

    /// <summary>
    /// Opens a fixed external page through Application.OpenURL; the next two buttons do the same
    /// with other pages.
    /// </summary>
    public void BTN_youtube()
    {
        Application.OpenURL("https://video.example/channel/example-channel");
    }

    public void BTN_Telegram()
    {
        Application.OpenURL("https://chat.example/invite/example-group");
    }

    public void BTN_GooglePlay()
    {
        Application.OpenURL("https://store.example/apps/developer?id=Example+Studio");
    }

    //--------------- Main menu buttons -------------//
    public void Mais_Cash()
    {
        // The open state is tracked in c_verifica rather than read from the panel, and entries 0,
        // 1 and 3 are hidden on every press, whether opening or closing.
        if(!c_verifica)
        {
            maiscash_panel.SetActive(true);
            c_verifica = true;
        }
        else
        {
            maiscash_panel.SetActive(false);
            c_verifica = false;
        }

        ui_menus[0].SetActive(false);
        ui_menus[1].SetActive(false);
        ui_menus[3].SetActive(false);
    }

    public void Sair()
    {
        Application.Quit();
    }

    public void Creditos()
    {
        // Only opening hides entries 1, 2 and 3; closing leaves the other menus as they are.
        if (creditos_panel.activeSelf)
        {
            creditos_panel.SetActive(false);
        }
        else
        {
            creditos_panel.SetActive(true);

            ui_menus[1].SetActive(false);
            ui_menus[2].SetActive(false);
            ui_menus[3].SetActive(false);
        }
    }

    public void Config()
    {
        if (config_panel.activeSelf)
        {
            config_panel.SetActive(false);
        }
        else
        {
            config_panel.SetActive(true);

            ui_menus[0].SetActive(false);
            ui_menus[1].SetActive(false);
            ui_menus[2].SetActive(false);
        }
    }
}
