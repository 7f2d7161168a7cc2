/*
 * Hides its GameObject five seconds after it becomes active, when the first waiting coroutine
 * finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fadeoff : MonoBehaviour
{
    
    void Update()
    {
        StartCoroutine("Ui_desativa");
    }

    IEnumerator Ui_desativa()
    {
        yield return new WaitForSeconds(5);
        this.gameObject.SetActive(false);
    }
}
