/*
 * Shows the saved job and its details, or Nenhum for both when no job is saved, and raises a
 * warning one hour before the job starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class trabalhos : MonoBehaviour
{
   

    public Text txt_emprego, txt_dados_emprego, txt_notification;
    public GameObject notification;

    private string emprego, dados_emprego;
    
    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("emprego"))
        {
            emprego = PlayerPrefs.GetString("emprego");
           

           dados_emprego = PlayerPrefs.GetString("dado_emprego");
        }
        else
        {
            emprego = "Nenhum";
            dados_emprego = "Nenhum";
        }
    }

    // Update is called once per frame
    void Update()
    {

        // Start is rerun each frame so the labels follow changes that other panels make to
        // PlayerPrefs.
        Start();

        txt_emprego.text = emprego;
        txt_dados_emprego.text = dados_emprego;


        // Example: emprego_start 8 and saved hour 7 on day 2 show the warning, unless the notifica
        // component has desativa_ui set.
        if (PlayerPrefs.GetInt("dia") < 6 && PlayerPrefs.GetInt("emprego_start") == PlayerPrefs.GetInt("hora")+1)
        {
            if (!notification.GetComponent<notifica>().desativa_ui)
            {
                txt_notification.text = "Seu Trabalho Começa Em 1 Hora";
                notification.SetActive(true);
            }
        }

    } 
}
