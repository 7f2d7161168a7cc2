/*
 * Paints the car material with the color name saved under car_tag, or with the default color when
 * none is saved, then disables itself after 3 seconds so the next activation repaints it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class savetuning : MonoBehaviour
{
    public string car_tag = "corcar1";
    public Color car = Color.red;

    public Material mat_car;

    /// <summary>
    /// Unity calls OnEnable before Start, so the first activation applies the color and starts the
    /// timer twice.
    /// </summary>
    void OnEnable()
    {
        Start();
    }

    void Start()
    {
        if (PlayerPrefs.HasKey(car_tag))
        {
            Car_tunning();
        }
        else
        {
            mat_car.color = car;
        }

        StartCoroutine("Load_tunning");
    }

    IEnumerator Load_tunning()
    {
        yield return new WaitForSeconds(3);

        gameObject.GetComponent<savetuning>().enabled = false;
    }

    /// <summary>
    /// Saved names map to green, blue, black, white, yellow or red; any other string leaves the
    /// material's current color.
    /// </summary>
    public void Car_tunning()
    {
        if (PlayerPrefs.GetString(car_tag) == "verde")
        {
            mat_car.color = Color.green;
        }

        if (PlayerPrefs.GetString(car_tag) == "azul")
        {
            mat_car.color = Color.blue;
        }

        if (PlayerPrefs.GetString(car_tag) == "preto")
        {
            mat_car.color = Color.black;
        }

        if (PlayerPrefs.GetString(car_tag) == "branco")
        {
            mat_car.color = Color.white;
        }

        if (PlayerPrefs.GetString(car_tag) == "amarelo")
        {
            mat_car.color = Color.yellow;
        }

        if (PlayerPrefs.GetString(car_tag) == "vermelho")
        {
            mat_car.color = Color.red;
        }
    }
}
