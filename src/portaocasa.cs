using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
/// <summary>
/// Opens the gate panel when the player is near and passes on the house id.
/// </summary>
public class portaocasa : MonoBehaviour
{
    public GameObject ui_active;
    public GameObject ui_casaportao;
    public int casa_id;
    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            // The id is set before SetActive, so the buyhouse Start run by OnEnable uses this
            // gate's id.
            ui_casaportao.GetComponent<buyhouse>().casa_id = casa_id;
            ui_casaportao.SetActive(true);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.CompareTag("Player"))
        {
            ui_casaportao.SetActive(false);
        }
    }
}
