/*
 * Runs a timed delivery job. Each enable resets a 60-second timer and the counters, then spawns
 * three boxes, each at one of a pair of spawn points. Update counts down and draws the time left.
 * If _ganhou becomes true while time remains, 120 is paid and the panel closes after 3 seconds. If
 * time runs out first, failure shows, 40 per caixa is paid after 1.5 seconds, and the object
 * disables itself. verifica_ativou keeps the win from being paid more than once per run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;


public class uitruck : MonoBehaviour
{
    public Text txt_time;
    public Text txt_cash;
    public Text txt_concluido;
    public GameObject info_panel;
    public GameObject img_infoFAIL;
    public GameObject img_infoFINISH;
    public Text txt_infopanel;
    public GameObject ui_cash;
    public GameObject btn_desistir;
    public Image img_time;

    /// <summary>
    /// Public and reset by Inicia, these two fields decide which result is shown and how much is
    /// paid.
    /// </summary>
    public bool _ganhou;
    public int caixa;

    public GameObject obj_caixa;
    public Transform tfm_1;
    public Transform tfm_2;
    public Transform tfm_3;
    public Transform tfm_4;
    public Transform tfm_5;
    public Transform tfm_6;

    /// <summary>
    /// Inicia sets this to 60 before the first Update.
    /// </summary>
    float my_time = 60;
    float divide;

    int _range_1;
    int _range_2;
    int _range_3;

    bool verifica_ativou = true;

    /// <summary>
    /// Inicia runs here alone, not as Unity's Start as well, so every enable, the first included,
    /// restarts the timer and spawns one fresh set of boxes.
    /// </summary>
    void OnEnable()
    {
        Inicia();
    }

    void Inicia()
    {
        my_time = 60;
        divide = my_time;
        _ganhou = false;
        verifica_ativou = true;
        caixa = 0;
        img_infoFAIL.SetActive(false);
        img_infoFINISH.SetActive(false);

        // The integer Range excludes its maximum, so _range_1 is 0 to 2 and tfm_1 is picked only
        // on 1: one chance in three, against two in three for tfm_2. The other pairs work the same
        // way, with 3 out of 2 to 4 and 5 out of 4 to 6.
        _range_1 = UnityEngine.Random.Range(0, 3);
        _range_2 = UnityEngine.Random.Range(2, 5);
        _range_3 = UnityEngine.Random.Range(4, 7);

        // Each box is made a child of its spawn point.
        if(_range_1 == 1)
            Instantiate(obj_caixa, tfm_1);
        else
            Instantiate(obj_caixa, tfm_2);
        
        if(_range_2 == 3)
            Instantiate(obj_caixa, tfm_3);
        else
            Instantiate(obj_caixa, tfm_4);

        if(_range_3 == 5)
            Instantiate(obj_caixa, tfm_5);
        else
            Instantiate(obj_caixa, tfm_6);

        btn_desistir.SetActive(true);
    }

    void Update()
    {
        my_time -= Time.deltaTime;
        // divide holds the starting time, so with 15 s left the fill is 15/60 = 0.25.
        img_time.fillAmount = my_time / divide;
        // The value goes below zero after the time runs out and is printed unrounded.
        txt_time.text = my_time.ToString() + " S";

        // This runs every frame while the time is at or below zero, until the coroutine disables
        // the object; once the reward is paid, the time running out does nothing.
        if(my_time <= 0 && verifica_ativou)
        {
            Fracassou();
            // FindGameObjectWithTag returns a single object, so at most one tagged box is
            // destroyed per frame.
            Destroy(GameObject.FindGameObjectWithTag("entrega_box"));
        }
        
        else 
        {
            // A win counts only while time is above zero.
            if(_ganhou && verifica_ativou)
            {
                Ganhou();
                verifica_ativou = false;
            }
        }
    }

    void Fracassou()
    {
        info_panel.SetActive(true);
        txt_infopanel.text = "FRACASSOU!";
        img_infoFAIL.SetActive(true);
        // Since this runs on several frames, several coroutines start, but the first to finish
        // disables the object and Unity stops the rest, so the payout happens once.
        StartCoroutine("Desativa_UI");
    }

    void Ganhou()
    {
        info_panel.SetActive(true);
        txt_infopanel.text = "CONCLUÍDO: 3/3";
        img_infoFINISH.SetActive(true);
        // The 120 is paid on the frame of the win; boxes add nothing more on this path.
        ui_cash.GetComponent<cash>().cash_ += 120;
        PlayerPrefs.SetInt("cash", ui_cash.GetComponent<cash>().cash_);

        StartCoroutine("Ganhou_UI");
    }

    IEnumerator Desativa_UI()
    {
        yield return new WaitForSeconds(1.5f);
        // For example, caixa of 2 adds 80 and shows "+$80,00".
        ui_cash.GetComponent<cash>().cash_ += caixa * 40;
        PlayerPrefs.SetInt("cash", ui_cash.GetComponent<cash>().cash_);
        info_panel.SetActive(true);
        txt_infopanel.text = "+$" + caixa * 40 + ",00";
        this.gameObject.SetActive(false);
    }

    IEnumerator Ganhou_UI()
    {
        yield return new WaitForSeconds(3f);
        info_panel.SetActive(false);
        info_panel.SetActive(true);
        txt_infopanel.text = "+$120,00";
        // Disabling stops Update, and the next enable restarts the job through Inicia.
        this.gameObject.SetActive(false);
    }
}
