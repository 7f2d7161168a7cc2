/*
 * Runs the truck delivery mission on the truck object. Each box tagged entrega_box that enters its
 * trigger is destroyed, counted toward three, and marked on a checklist image and the uitruck
 * component. Refresh turns the count into the shown payout, $40 per box up to $120 at three.
 * Desistir ends the run when the car component is off: it returns the player, restores the UI and
 * the saved cash counter, and then Posicao hides the truck after 2.3 seconds. Start runs again on
 * each enable, so counts and colours begin fresh for every run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class colicaminhao : MonoBehaviour
{

    /// <summary>
    /// The three checklist images, one per box, set yellow as the matching count is reached.
    /// </summary>
    public Image img_boxcheck, img_boxchec2, img_boxchec3;
    public Text txt_cash_, txt_concluido;

    public GameObject obj_uituck, Text_noti;

    public GameObject btn_finalizar, ui_Fadein, pos_caminhao, ui_truck;
    /// <summary>
    /// Number of boxes delivered in this run, 0 to 3.
    /// </summary>
    public int _caixas;
    public GameObject player,cam_segue, cash_panel;
    public Transform player_pos;
    public GameObject[] desativa_objcts;

    /// <summary>
    /// Payout for this run, added to the cash counter by Desistir.
    /// </summary>
    private int cash;
    /// <summary>
    /// Set by Desistir; while true, Update deletes leftover boxes.
    /// </summary>
    private bool destroy_caixas;
    

    
    private void OnEnable()
    {
        // Resets counters and colours every time the truck is re-enabled.
        Start();
    }

    // Start is called before the first frame update
    void Start()
    {
        _caixas = 0;
        cash = 0;
        destroy_caixas = false;
        img_boxcheck.color = Color.white;
        img_boxchec2.color = Color.white;
        img_boxchec3.color = Color.white;
        Text_noti.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (destroy_caixas)
        {
            // After Desistir sets destroy_caixas, one remaining tagged box is destroyed per frame;
            // the flag is cleared again only by Start.
            Destroy(GameObject.FindGameObjectWithTag("entrega_box"));
        }
    }

    private void OnTriggerEnter(Collider other)
    {

        if (other.gameObject.CompareTag("entrega_box"))
        {
            // The box is removed before counting, so each box adds to the count only once.
            Destroy(other.gameObject);
            _caixas++;
            txt_concluido.text = "CONCLUÍDO: " + _caixas + "/3";
            Refresh();
        }

    }

    /// <summary>
    /// Each branch matches an exact count, so only the step just reached runs; e.g. the second box
    /// takes cash from 40 to 80 and sets caixa to 2.
    /// </summary>
    void Refresh()
    {
        if (_caixas == 1)
        {
            img_boxcheck.color = Color.yellow;
            cash += 40;
            obj_uituck.GetComponent<uitruck>().caixa = 1;
        }

        if (_caixas == 2)
        {
            img_boxchec2.color = Color.yellow;
            cash += 40;
            obj_uituck.GetComponent<uitruck>().caixa = 2;
        }

        if (_caixas == 3)
        {
            img_boxchec3.color = Color.yellow;
            // Assigned rather than added, so the total at three boxes is 120 whatever came before.
            cash = 120;
            obj_uituck.GetComponent<uitruck>()._ganhou = true;
            obj_uituck.GetComponent<uitruck>().caixa = 3;
        }

      
        txt_cash_.text = "+$" + cash + ",00";

    }

    public void Desistir()
    {
        // Exit is allowed only while driving is off; otherwise a notice is shown instead.
        if (!gameObject.GetComponent<car>().enabled)
        {
            // A mission that has ended (or is won) has already paid the boxes at its end.
            bool pago = !obj_uituck.activeSelf || obj_uituck.GetComponent<uitruck>()._ganhou;
            gameObject.GetComponent<resettruck>().enabled = true;
            destroy_caixas = true;
            ui_Fadein.SetActive(true);
            gameObject.GetComponent<Rigidbody>().isKinematic = true;
            ui_truck.SetActive(false);
            btn_finalizar.SetActive(false);
            player.GetComponent<Transform>().localPosition = player_pos.localPosition;
            // Pays the counted cash to the shared counter, then saves it under the same cash key
            // that the cash component reads at start.
            cash_panel.GetComponent<cash>().cash_ += pago ? 0 : this.cash;
            PlayerPrefs.SetInt("cash", cash_panel.GetComponent<cash>().cash_);
            player.GetComponent<entervehiclemobile>().dentro_carro = false;
            player.GetComponent<entervehiclemobile>().btn_porta = false;
            player.GetComponent<entervehiclemobile>().enter_car = false;
            // Elements 0 and 1 are shown and 2 hidden, so desativa_objcts needs at least three
            // entries.
            desativa_objcts[1].SetActive(true);
            desativa_objcts[2].SetActive(false);
            desativa_objcts[0].SetActive(true);
            gameObject.GetComponent<car>().enabled = false;
            StartCoroutine("Posicao");


        }
        else
        {
            Text_noti.SetActive(true);
        }
    }

    /// <summary>
    /// The 2.3 second wait lets the fade run before the truck is hidden, and dentro_carro is
    /// cleared once more after the delay.
    /// </summary>
    IEnumerator Posicao()
    {
        yield return new WaitForSeconds(2.3f);
        player.GetComponent<entervehiclemobile>().dentro_carro = false;
        gameObject.SetActive(false);
    }

}
