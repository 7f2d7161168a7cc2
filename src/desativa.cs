using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class desativa : MonoBehaviour
{

    public float tempo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Started every frame; the first coroutine to finish after tempo seconds deactivates this
        // object.
        StartCoroutine("Desativa");
    }

    IEnumerator Desativa()
    {
        yield return new WaitForSeconds(tempo);
        this.gameObject.SetActive(false);
    }


}
