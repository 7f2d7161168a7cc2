/*
 * Shows ui_active only while an object tagged Player is inside this object's trigger, hiding it at
 * start and again when the player leaves.
 */
using UnityEngine;

public class interagir : MonoBehaviour
{
    public GameObject ui_active;
    
    void Start()
    {
        ui_active.SetActive(false);
    }

    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            ui_active.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            ui_active.SetActive(false);
        }
    }
}
