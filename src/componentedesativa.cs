using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class componentedesativa : MonoBehaviour
{

    public float tempo;
    public Text text;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame; the text hides once the first one reaches tempo
        // seconds.
        StartCoroutine("Desativa");
    }

    IEnumerator Desativa()
    {
        yield return new WaitForSeconds(tempo);
        text.enabled = false;
    }


}
