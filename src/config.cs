/*
 * Settings panel that restores the graphics dropdown from the saved "graficos" index and writes
 * the audio toggles to "audio". On confirm, it maps the selected label to a quality level from 0
 * to 3, saves that index and shows the two save_graficos objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class config : MonoBehaviour
{
    public Toggle btn_Ligado, btn_Desligado;
    public Text txt_graficos;
    public Dropdown dropdown_graficos;
    public GameObject[] save_graficos;

    int _graficos;

    void Start()
    {
        if (PlayerPrefs.HasKey("graficos"))
        {
            _graficos = PlayerPrefs.GetInt("graficos");

            // Only indexes 0 to 3 move the dropdown; a missing key or any other value leaves it as
            // set in the scene, and no quality level is applied here.
            switch (_graficos)
            {
                case 0:
                    Grafico_0();
                    break;

                case 1:
                    Grafico_1();
                    break;

                case 2:
                    Grafico_2();
                    break;

                case 3:
                    Grafico_3();
                    break;
            }
        }
    }

    /// <summary>
    /// Saves 1 only while the on toggle is checked and unchecks the other one; volume itself is not
    /// changed here, and the audio and pause scripts read the key later.
    /// </summary>
    public void Ligar()
    {
        if (btn_Ligado.isOn)
        {
            PlayerPrefs.SetInt("audio", 1);

            btn_Desligado.isOn = false;
        }
    }

    public void Desigar()
    {
        if (btn_Desligado.isOn)
        {
            PlayerPrefs.SetInt("audio", 0);

            btn_Ligado.isOn = false;
        }
    }

    /// <summary>
    /// Compares the label text exactly, and any unmatched text does nothing; for example, "Médio"
    /// sets quality level 2 and saves 2.
    /// </summary>
    public void Btn_OkGraphics()
    {
        if (txt_graficos.text == "Ultra Low")
        {
            QualitySettings.SetQualityLevel(0);

            PlayerPrefs.SetInt("graficos", 0);

            save_graficos[0].SetActive(true);
            save_graficos[1].SetActive(true);
            return;
        }
        else
        if (txt_graficos.text == "Baixo")
        {
            QualitySettings.SetQualityLevel(1);

            PlayerPrefs.SetInt("graficos", 1);
            save_graficos[0].SetActive(true);
            save_graficos[1].SetActive(true);
            return;
        }
        else
        if (txt_graficos.text == "Médio")
        {
            QualitySettings.SetQualityLevel(2);

            PlayerPrefs.SetInt("graficos", 2);
            save_graficos[0].SetActive(true);
            save_graficos[1].SetActive(true);
            return;
        }
        else if (txt_graficos.text == "Alto")
        {
            QualitySettings.SetQualityLevel(3);

            PlayerPrefs.SetInt("graficos", 3);
            save_graficos[0].SetActive(true);
            save_graficos[1].SetActive(true);
            return;
        }
    }

    public void Sair()
    {
        gameObject.SetActive(false);
    }

    void Grafico_0()
    {
        dropdown_graficos.value = 0;
    }

    void Grafico_1()
    {
        dropdown_graficos.value = 1;
    }

    void Grafico_2()
    {
        dropdown_graficos.value = 2;
    }

    void Grafico_3()
    {
        dropdown_graficos.value = 3;
    }
}
