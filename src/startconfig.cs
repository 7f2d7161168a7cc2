/*
 * At every start or activation, marks "buycarro1" as 1 and syncs the audio toggles with the saved
 * "audio" value. It applies the saved graphics index to both the quality level and the dropdown,
 * saving a default of 1 for each missing key.
 */
using UnityEngine;
using UnityEngine.UI;

public class startconfig : MonoBehaviour
{
    public Toggle btn_Ligado, btn_Desligado;
    public Dropdown dropdown_graficos;

    int _audio;
    int _graficos;

    void OnEnable()
    {
        Start();
    }

    void Start()
    {
        PlayerPrefs.SetInt("buycarro1", 1);

        if (PlayerPrefs.HasKey("audio"))
        {
            _audio = PlayerPrefs.GetInt("audio");

            // Only 1 checks the on toggle; volume itself is not touched here.
            if(_audio == 1)
            {
                btn_Ligado.isOn = true;
                btn_Desligado.isOn = false;
            }
            else
            {
                btn_Ligado.isOn = false;
                btn_Desligado.isOn = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("audio", 1);

            btn_Ligado.isOn = true;
            btn_Desligado.isOn = false;
        }

        if (PlayerPrefs.HasKey("graficos"))
        {
            _graficos = PlayerPrefs.GetInt("graficos");
        }
        else
        {
            // The default is saved so config and later runs read the same index.
            _graficos = 1;

            PlayerPrefs.SetInt("graficos", 1);
        }

        // Indexes outside 0 to 3 leave both quality and dropdown unchanged; for example, a saved 2
        // sets quality level 2 and selects dropdown entry 2.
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

    void Grafico_0()
    {
        QualitySettings.SetQualityLevel(0);

        dropdown_graficos.value = 0;
    }

    void Grafico_1()
    {
        QualitySettings.SetQualityLevel(1);

        dropdown_graficos.value = 1;
    }

    void Grafico_2()
    {
        QualitySettings.SetQualityLevel(2);

        dropdown_graficos.value = 2;
    }

    void Grafico_3()
    {
        QualitySettings.SetQualityLevel(3);

        dropdown_graficos.value = 3;
    }
}
