/*
 * Charges 30 from the cash component's balance when it can be afforded, saves the new balance
 * under "cash", fires the "uidown" trigger and hides this object two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bar : MonoBehaviour
{
    public GameObject script_cash;

    void Start()
    {

    }

    void Update()
    {

    }

    public void U_bebida()
    {
        if (script_cash.GetComponent<cash>().cash_ >= 30)
        {
            gameObject.GetComponent<Animator>().SetTrigger("uidown");
            StartCoroutine("Desativa_Ui");

            script_cash.GetComponent<cash>().cash_ -= 30;
            PlayerPrefs.SetInt("cash", script_cash.GetComponent<cash>().cash_);
        }
    }

    /// <summary>
    /// Costs the same 30 as U_bebida, as does T_bebida.
    /// </summary>
    public void D_bebida()
    {
        U_bebida();
    }

    public void T_bebida()
    {
        U_bebida();
    }

    IEnumerator Desativa_Ui()
    {
        yield return new WaitForSeconds(2);

        gameObject.SetActive(false);
    }
}
