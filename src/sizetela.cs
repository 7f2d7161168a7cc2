/*
 * Turns the canvas on at start, then every frame after 5 seconds, so it reappears if switched off.
 */
using UnityEngine;

public class sizetela : MonoBehaviour
{
    public GameObject canvas;
    float time;

    void Start()
    {
        canvas.SetActive(true);
    }

    void Update()
    {
        time += Time.deltaTime;

        if(time > 5)
        {
            canvas.SetActive(true);
        }
    }
}
