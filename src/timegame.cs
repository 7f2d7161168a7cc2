/*
 * Runs the in-game clock and day cycle: every 59 seconds of scaled time one hour passes. Hour and
 * day are kept in PlayerPrefs under "hora" and "dia", so Start resumes them. ControleIluminacao
 * fades the light during hours 18 and 5 and switches between the Dia and Noite skybox and
 * reflection settings.
 */
using UnityEngine;

public class timegame : MonoBehaviour {
    
    public UnityEngine.UI.Text text_day, text_hours_seconds;
    public float time_sec;
    public int horas, seconds;

    public string day;

    string day_string, horas_string, seconds_string;
    string[] semana = {"SEG", "TER", "QUA", "QUI", "SEX", "SÁB", "DOM"};

    public Material mat_day, mat_night;
    public Cubemap cubemap_day, cubemap_night;

    float movemat;

   
    public float luz_intensity = 1f;
    public Light luz;
     float time_light;
    bool ativa_time_light;
    
    public int day_int;


    /// <summary>
    /// Start also runs from here on each re-enable, so hour and day are reloaded; on first
    /// activation Unity calls Start again afterwards.
    /// </summary>
    private void OnEnable() {
        Start();
    }

    private void Start() {
        
       if (PlayerPrefs.HasKey("hora"))
       {
           horas = PlayerPrefs.GetInt("hora");
           day_int = PlayerPrefs.GetInt("dia");

           // Any hour passes one of these two tests, so Dia always runs; Noite then overrides it
           // for hours below 6 or above 18.
           if (horas > 5)
           {
               Dia();
           }else if (horas < 19)
           {
               Dia();
           }

           if (horas < 6)
           {
            Noite();
           }else if (horas > 18)
           {
               Noite();
              
           }

           
       }else
       {
           // With no saved hour, the clock starts on day index 0 ("SEG") at 07:00 and saves both.
           Dia();
           day_int = 0;
           horas = 7;
           PlayerPrefs.SetInt("hora", 7);
           PlayerPrefs.SetInt("dia", 0);
           
       }

    }

    void Dia()
    {
        
        RenderSettings.skybox = mat_day;
         RenderSettings.customReflection = cubemap_day;
        luz_intensity = 1;
        
    }
    
    void Noite()
    {
        RenderSettings.skybox = mat_night;
        RenderSettings.customReflection = cubemap_night;
        luz_intensity = 0f;

    }
    // Update is called once per frame
    void Update() {

        ControleIluminacao();

        movemat += Time.deltaTime;

        RenderSettings.skybox.SetFloat("_Rotation", movemat);

         if (ativa_time_light == true)
        {

            time_light += Time.deltaTime;
        }

        time_sec += Time.deltaTime;

        // time_sec runs from 0 up to 59, and its whole part is the two-digit value shown after the
        // hour. For example, hour 7 with 5.4 gives "07 : 05".
        seconds = (int)time_sec;
        

        if (horas < 10)
        {
            horas_string = "0" + horas.ToString();
        }else
        {
            horas_string = horas.ToString();
        }




         if (seconds < 10)
        {
            seconds_string = "0" + seconds.ToString();
        }else
        {
            seconds_string = seconds.ToString();
        }

         text_hours_seconds.text = horas_string + " : "+  seconds_string;



         
         // Read back every frame, so the label follows the saved day; semana needs day_int between
         // 0 and 6.
         day_int = PlayerPrefs.GetInt("dia");
         day = semana[day_int];
         text_day.text = day;
        
       
        
        // At 59 the hour advances and is saved, and time_sec restarts at 0 instead of keeping the
        // overshoot.
        if (time_sec >= 59)
        {
            horas++;
            PlayerPrefs.SetInt("hora", horas);
          
            time_sec = 0;
        }


        // Past midnight the hour keeps what is over 24 (24 gives 0, 29 after sleeping gives 5) and
        // the day advances once, with 6 ("DOM") going back to 0.
        if (horas > 23)
        {
            horas -= 24;
            if (day_int >= 6)
            {
                day_int = 0;
                // Saving here replaces the 24 or more stored above with the wrapped hour.
                PlayerPrefs.SetInt("hora", horas);
                PlayerPrefs.SetInt("dia", day_int);
            }
            else
            {
                day_int += 1;
                PlayerPrefs.SetInt("hora", horas);
                PlayerPrefs.SetInt("dia", day_int);


            }
            
            
        }


    }

    public void ControleIluminacao()
    {
        
        luz.intensity = luz_intensity;

        

       // During hour 18, time_light accumulates; each time it passes 6 seconds, the intensity
       // drops by 0.1 and the count restarts. Once the intensity falls below 0.3, the night skybox
       // and reflection are set, and hour 19 then fixes the intensity at 0.
       if (horas == 18)
        {
            ativa_time_light = true;
            
            if (time_light > 6)
            {
                luz_intensity -= 0.1f;
                time_light = 0;
                if (luz_intensity < 0.3f)
                {
                    RenderSettings.skybox = mat_night;
                    RenderSettings.customReflection = cubemap_night;
                }


            }
            

        }
        
        if (horas == 19)
        {
             
            luz_intensity = 0;
            ativa_time_light = false;
        }

        // Hour 5 mirrors the dusk fade upward, switching to day settings once the intensity is
        // above 0.8; hour 6 then fixes it at 1.
        if (horas == 5)
        {

            ativa_time_light = true;

            if (time_light > 6)
            {
                luz_intensity += 0.1f;
                time_light = 0;

                if (luz_intensity > 0.8f)
                {
                    RenderSettings.skybox = mat_day;
                    RenderSettings.customReflection = cubemap_day;
                }
            }
        }

        if (horas == 6)
        {

             luz_intensity = 1;
             ativa_time_light = false;
        }
        

        
    }

}
