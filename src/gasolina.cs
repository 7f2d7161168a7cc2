/*
 * Shows and drains one car's fuel, saved in PlayerPrefs under the key in gas_car. Start, which
 * runs again on each enable, gives that key to the uigas panel, loads the saved level or 100, and
 * hides the mechanic button. Update draws the level as a fill and a percent, and every 15 seconds
 * takes one point off and saves it.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;


public class gasolina : MonoBehaviour
{
    public string gas_car = "gas_car1";

    public Image img_gasolina;
    public Text text_gasolina;
    public GameObject btn_mecanico;
    public GameObject alert_abasteca;
    public GameObject panel_gasolina;

    public float gas;
    float time;
    int gas_int;

    void OnEnable()
    {
        Start();
    }

    void Start()
    {
        panel_gasolina.GetComponent<uigas>().tag_car = gas_car;
        if(PlayerPrefs.HasKey(gas_car))
        gas = PlayerPrefs.GetFloat(gas_car);
        else
        gas = 100;
        btn_mecanico.SetActive(false);
    }

    void Update()
    {
        img_gasolina.fillAmount = gas / 100;
        // The cast truncates, so a level of 0.5 shows as 0% and counts as empty.
        gas_int = (int)gas;
        text_gasolina.text = gas_int + "%";
        time += Time.deltaTime;

        // On the frame fuel drops, the else branch is skipped, so the buttons update one frame
        // later.
        if(time >= 15 && gas_int > 0)
        {
            gas -= 1;
            time = 0;
            PlayerPrefs.SetFloat(gas_car, gas);
        }
        else
        {
            if(gas_int <= 0)
            {
                btn_mecanico.SetActive(true);
                alert_abasteca.SetActive(false);
            }
            else
            {
                btn_mecanico.SetActive(false);
            }

            // The refuel alert shows at 45 or below; on empty the tow button shows in its place.
            if (gas_int <= 45 && gas_int > 0)
            {
                alert_abasteca.SetActive(true);
            }
            else
            {
                alert_abasteca.SetActive(false);
            }           
        }
    }
}
