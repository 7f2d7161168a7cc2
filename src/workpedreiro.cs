/*
 * Runs the builder shift: a 99 second timer drains img_time while icrt tasks raise int_finish.
 * Finish runs when the time runs out or two tasks are done; it hides the tasks, restores the
 * controls and sets the pay at 50 per task. Valormoney pays it 1.5 seconds later and then closes
 * the shift.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class workpedreiro : MonoBehaviour
{
    public GameObject Ui_Cash, obj_job;
    public Text txt_time;
    public GameObject ui_controlesplayer;

    public GameObject Ui_info, Ui_icon;
    public Text txt_uiinfo, txt_complete;
    public Image img_time;
    public int int_finish;
    public GameObject[] irct;


    private float time;
    private int tempo;
    private float fillamount;
    private int cash, int_money;
    private void OnEnable()
    {
        Start();
        Update();
    }

    // Start is called before the first frame update
    void Start()
    {
        Ui_info.SetActive(true);
        Ui_icon.SetActive(true);
        txt_uiinfo.text = "TRABALHE NAS CASAS AO LADO.";
        time = 0;
        img_time.fillAmount = 1;
        fillamount = 0;
        int_finish = 0;
        // Keeps the saved cash so that Valormoney can add the pay to it.
        cash = PlayerPrefs.GetInt("cash");
        obj_job.SetActive(false);
        tempo = 99;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
      

        if(tempo >0)
        {
            if (time >= 1)
            {
                // 99 steps of 0.0101 take the bar from 1 to about 0.
                img_time.fillAmount -= 0.0101f;
                fillamount += 0.0101f;
                time = 0;
                txt_complete.text = int_finish + "/2 COMPLETE";
                tempo--;
                txt_time.text = tempo + " S";
            }
        }
        else
        {
            Finish();
        }

        if (int_finish == 2)
        {
            Finish();
        }
    }

    public void Finish()
    {
        irct[0].SetActive(false);
        irct[1].SetActive(false);

        Ui_info.SetActive(true);
        txt_uiinfo.text = int_finish + "/2 COMPLETE!";
        StartCoroutine("Valormoney");
        // Example: one task gives 50, two give 100, and none gives 0.
        int_money = int_finish * 50;

        ui_controlesplayer.SetActive(true);

    }

    IEnumerator Valormoney()
    {

        yield return new WaitForSeconds(1.5f);
        Ui_info.SetActive(true);
        txt_uiinfo.text = "+$" + int_money + ",00";
        Ui_Cash.GetComponent<cash>().cash_ += int_money;
        // The saved value is the cash read at Start plus the pay, while the panel counter gets the
        // pay added to its own value.
        PlayerPrefs.SetInt("cash", cash += int_money);
        obj_job.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
