/*
 * Shows a house UI while the player is inside this trigger and hands its uicasa component this
 * house's id on each entry; leaving hides the UI.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class interhouse : MonoBehaviour
{
    public GameObject ui_active;
    public int casa_id;
    void Start()
    {
        ui_active.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            ui_active.SetActive(true);
            ui_active.GetComponent<uicasa>().id = casa_id;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            ui_active.SetActive(false);
        }
    }
}
