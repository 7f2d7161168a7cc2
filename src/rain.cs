using UnityEngine;

public class rain : MonoBehaviour
{
    public GameObject _obj_rain;
    public AudioSource somRain;

    float timer;
    float tempo_prachover;
    float tempo_pararRain;

    bool chovendo;
    // Start is called before the first frame update
    void Start()
    {
        // The first rain comes after 240 to 1799 seconds, because the int overload excludes the
        // max.
        tempo_prachover = Random.Range(240,1800);
        
    }

    // Update is called once per frame
    void Update()
    {

        if(timer <= tempo_prachover)
        {
            timer += Time.deltaTime;

        }else
        {

            if (tempo_pararRain > 0)
            {
                tempo_pararRain -= Time.deltaTime;

                
            }else
            {
                ParaChuva();
            }

                if (chovendo == false && timer > 0)
                {
                   
                    Chove();
                    chovendo = true;

                }
        }
        
       

    }
    /// <summary>
    /// The duration is only rolled when the sound is not already playing.
    /// </summary>
    void Chove() {

        _obj_rain.SetActive(true);
        if (somRain.isPlaying == false)
        {
            somRain.Play();
            // Rain lasts 240 to 719 seconds.
            tempo_pararRain = Random.Range(240,720);

            
        }
        
    }

     void ParaChuva() {

        _obj_rain.SetActive(false);
        // Clearing chovendo lets Update call Chove again once the wait is over.
        chovendo = false;
        if (somRain.isPlaying == true)
        {
            somRain.Stop();
            // Restarts the wait, so the next rain comes after the same delay as the first.
            timer = 0;
        }

        

    }
}
