/*
 * Freezes time and hides cam_oficina whenever this object is enabled. Sim shows cam_oficina and
 * Ui_oficina, sets the time scale to 0.1 and hides this object, while Nao hides it and restores
 * scale 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class tunioptions : MonoBehaviour {
    
    public GameObject cam_oficina, Ui_oficina;
   private void OnEnable() {
       Start();
   }
    private void Start() {
    
        cam_oficina.SetActive(false);
        Time.timeScale = 0;
    }

    public void Sim() {
        cam_oficina.SetActive(true);
        Time.timeScale = 0.1f;
        Ui_oficina.SetActive(true);
        gameObject.SetActive(false);
        
        
        
    }

    public void Nao() {
        gameObject.SetActive(false);
        Time.timeScale = 1;

    }
    
}
