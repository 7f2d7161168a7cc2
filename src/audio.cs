using UnityEngine;
using UnityEngine.UI;

public class audio : MonoBehaviour
{
    public Toggle btn_Ligado, btn_Desligado;
    int _audio;

    /// <summary>
    /// Re-reads the setting on every activation, not only the first.
    /// </summary>
    void OnEnable()
    {
        Start();
    }

    /// <summary>
    /// Applies the saved "audio" choice to the global listener volume and to the two toggles,
    /// writing the default 1 when nothing is saved.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.HasKey("audio"))
        {
            _audio = PlayerPrefs.GetInt("audio");

            // Only 1 unmutes; any other saved value sets volume 0 and checks the off toggle.
            if (_audio == 1)
            {
                AudioListener.volume = 1;

                btn_Ligado.isOn = true;
                btn_Desligado.isOn = false;
            }
            else
            {
                AudioListener.volume = 0;

                btn_Ligado.isOn = false;
                btn_Desligado.isOn = true;
            }
        }
        else
        {
            PlayerPrefs.SetInt("audio", 1);

            AudioListener.volume = 1;

            btn_Ligado.isOn = true;
            btn_Desligado.isOn = false;
        }
    }
}
