using UnityEngine;

public class noemprego : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Hides the object on its first frame, so it starts hidden whatever its state in the
        // scene.
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Desativa_ui()
    {
        this.gameObject.SetActive(false);
    }//Fim Desativa_ui
}//Fim Class
