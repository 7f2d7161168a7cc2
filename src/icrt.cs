/*
 * Drives one 30 second work task for the pedreiro job. Entering the trigger shows a start button,
 * and click starts the countdown and hides the player controls. Each full second lowers the count
 * and fills the ring image; at zero it adds one to workpedreiro's int_finish, hides itself and
 * restores the controls. Start and OnDisable reset the same state and differ only in the
 * animator's desativa flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class icrt : MonoBehaviour
{

    public Animator player;
    public GameObject Ui, _btn_time;
    public Text txt_contador;
    public Image img_contador;
    public GameObject ui_controlesplayer;

    private bool inicia_contador;
    private float contador;
    private int int_cont;

    private float f_fiillamount;
    private void OnEnable()
    {
        Start();
        Update();
    }

    private void OnDisable()
    {
        _btn_time.SetActive(false);
        inicia_contador = false;
        txt_contador.text = "30.0";
        _btn_time.GetComponent<Button>().interactable = true;
        int_cont = 30;
        f_fiillamount = 0;

        img_contador.fillAmount = 0;

        player.SetBool("desativa", true);
    }

    private void Start()
    {
        _btn_time.SetActive(false);
        inicia_contador = false;
        txt_contador.text = "30.0";
        _btn_time.GetComponent<Button>().interactable = true;
        int_cont = 30;
        f_fiillamount = 0;

        img_contador.fillAmount = 0;

        player.SetBool("desativa", false);
    }

    // Update is called once per frame
    void Update()
    {
        if(inicia_contador)
        {
            // contador gathers frame time; reaching one second steps the count down and restarts
            // the gather.
            contador += Time.deltaTime;
            // The working trigger is set on every frame that the countdown runs.
            player.SetTrigger("working");

            if (contador >= 1)
            {
                int_cont--;
                contador = 0;

                // 30 steps of 0.0334 reach about 1.0, so the ring is full when the count hits
                // zero.
                img_contador.fillAmount = f_fiillamount += 0.0334f;
            }
            txt_contador.text = int_cont.ToString();

            if (int_cont == 0)
            {
                // Each finished task adds one here; workpedreiro ends the shift at two.
                Ui.GetComponent<workpedreiro>().int_finish++;
                txt_contador.text = "0";
                inicia_contador = false;
                _btn_time.SetActive(false);
                this.gameObject.SetActive(false);
                player.SetBool("desativa", true);

                ui_controlesplayer.SetActive(true);
            }
        }


    }

    public void click()
    { 
        inicia_contador = true;
        _btn_time.GetComponent<Button>().interactable = false;

        ui_controlesplayer.SetActive(false);
    }

    /// <summary>
    /// Any collider entering shows the button, and leaving hides it.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        _btn_time.SetActive(true);
    }

    private void OnTriggerExit(Collider other)
    {
        _btn_time.SetActive(false);

    }

}
