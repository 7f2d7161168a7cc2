/*
 * Bakery job panel. Start shows the work and quit buttons when the saved job equals this one, and
 * otherwise the apply button. Update copies the day and hour from timegame each frame. Trabalhar
 * accepts a shift only from hour 7 up to before 9 on days below 6; it pays salario into the cash
 * component, saves the cash and job data, moves the clock to sai_do_emprego and teleports the
 * player after a fade. Candidatar takes the job only when no job key is saved, and Demitir deletes
 * that key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class padaria : MonoBehaviour
{

    /// <summary>
    /// Saved as dado_emprego and shown by trabalhos as the job details.
    /// </summary>
    public string dia_hora_emprego = "Segunda/Sexta, 08/18 Hrs, R$35/Dia";
    public string emprego = "Atendente Padaria";
    /// <summary>
    /// Saved as emprego_start; trabalhos compares it with the saved hour to warn one hour ahead.
    /// </summary>
    public int emprego_start = 8;
    public int sai_do_emprego = 18;
    public int salario = 35;
    public string ja_tem_job = "Você Já Possui Um Emprego";
    public string candida_sucess = "CONTRATADO!";
    public string volte_horario_certo = "Volte No Horário Correto";

    public GameObject script_cash, dia_horas, player;
    /// <summary>
    /// Index 0 and 1 are the buttons for a held job, and index 2 is the apply button.
    /// </summary>
    public GameObject[] ativa_btns;

    private int dia, hora;
    public GameObject pos_emprego, fade_in_out;
    public Text txt_notificacao;
    public GameObject img_notificacao;

   
    private void Start()
    {
        img_notificacao.SetActive(false);
        if (emprego == PlayerPrefs.GetString("emprego"))
        {
            ativa_btns[0].SetActive(true);
            ativa_btns[1].SetActive(true);
            ativa_btns[2].SetActive(false);
        }
        else
        {
            ativa_btns[0].SetActive(false);
            ativa_btns[1].SetActive(false);
            ativa_btns[2].SetActive(true);
        }
    }

    private void OnEnable()
    {
        Start();
        Update();
    }

    // Update is called once per frame
    void Update()
    {

        dia = dia_horas.GetComponent<timegame>().day_int;
        hora = dia_horas.GetComponent<timegame>().horas;

        // Pressing J writes hour 7, day 0 and full sono and fome values to PlayerPrefs.
        if (Input.GetKeyDown(KeyCode.J))
        {
            PlayerPrefs.SetInt("hora", 7);
            PlayerPrefs.SetInt("dia", 0);
            PlayerPrefs.SetInt("sono", 100);
            PlayerPrefs.SetInt("fome", 100);
        }

    }

    public void Trabalhar()
    {
        // Example: hora 8 and dia 3 pass both checks, while hora 9 or dia 6 fall to the notice
        // branch.
        if (hora >= 7 & hora < 9)
        {
            if (dia < 6)
            {
                fade_in_out.SetActive(true);
                StartCoroutine("Emprego_teleporte");

                // Salary is added to the counter and saved here, once a shift.
                script_cash.GetComponent<cash>().cash_ += salario;
                PlayerPrefs.SetInt("cash", script_cash.GetComponent<cash>().cash_);
                PlayerPrefs.SetString("emprego", emprego);
                PlayerPrefs.SetString("dado_emprego", dia_hora_emprego);
                PlayerPrefs.SetInt("emprego_start", emprego_start);
                // Both the live clock and the saved hour jump to the shift end, so a shift uses up
                // the hours in between.
                dia_horas.GetComponent<timegame>().horas = sai_do_emprego;
                PlayerPrefs.SetInt("hora", sai_do_emprego);
            }
            else
            {
                ativa_btns[0].SetActive(false);
                ativa_btns[1].SetActive(false);
                img_notificacao.SetActive(true);
                txt_notificacao.text = volte_horario_certo;
            }
        }
        else
        {
            ativa_btns[0].SetActive(false);
            ativa_btns[1].SetActive(false);
            img_notificacao.SetActive(true);
            txt_notificacao.text = volte_horario_certo;
        }
        
    }

    /// <summary>
    /// The apply button is hidden in both outcomes, and a rejection leaves the notice colour
    /// unchanged.
    /// </summary>
    public void Candidatar()
    {
        img_notificacao.SetActive(true);
        ativa_btns[2].SetActive(false);
        if (!PlayerPrefs.HasKey("emprego"))
        {
            txt_notificacao.text = candida_sucess;
            img_notificacao.GetComponent<Image>().color = Color.green;
            PlayerPrefs.SetString("emprego", emprego);
            PlayerPrefs.SetString("dado_emprego", dia_hora_emprego);
            PlayerPrefs.SetInt("emprego_start", emprego_start);
        }
        else
        {
            txt_notificacao.text = ja_tem_job;
            
        }
    }

    public void Demitir()
    {
        PlayerPrefs.DeleteKey("emprego");
        ativa_btns[0].SetActive(false);
        ativa_btns[1].SetActive(false);
        ativa_btns[2].SetActive(true);
    }

    public void Sair()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// After 3.5 seconds, time for the fade, the player moves to pos_emprego and the panel closes.
    /// </summary>
    IEnumerator Emprego_teleporte()
    {

        yield return new WaitForSeconds(3.5f);
        player.GetComponent<Transform>().localPosition = pos_emprego.transform.localPosition; 
        this.gameObject.SetActive(false);
    }


}
