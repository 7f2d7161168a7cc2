/*
 * Drives the player from an on-screen joystick. The vertical axis walks or runs, with animator
 * flags and timed footstep sounds, and the horizontal axis turns the body. A run button spends a
 * 22-second run meter that then locks running for 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class mobilecontrol : MonoBehaviour
{
    [SerializeField]
    Animator playerAnim;
    float time_run;
    public float speed = 5f;

    public GameObject Obj_Image_Fillamount;
    public UnityEngine.UI.Image img_RunFillAmount;

    public float move, rotacao;

    public bool run, ativa_btn_run;

    public AudioSource _audio_run;

    /// <summary>
    /// Degrees turned per unit of joystick; it starts at 7, then each moving frame sets it to 50 ×
    /// deltaTime when walking or 35 × deltaTime when running, so at 60 fps a full stick turns about
    /// 0.83° per frame while walking.
    /// </summary>
    float divide_rotation = 7;
    float time_som_passo;
    float time_som_run, moveX;

    public Joystick _joystick;
    float c;

    void Start()
    {
        Obj_Image_Fillamount.SetActive(false);

        ativa_btn_run = true;
    }

    /// <summary>
    /// Press and release only count while ativa_btn_run is true, so during the cooldown the button
    /// does nothing.
    /// </summary>
    public void Run_Down()
    {
        if (ativa_btn_run)
        {
            run = true;
            Obj_Image_Fillamount.SetActive(true);
        }
    }

    public void Run_Up()
    {
        if (ativa_btn_run)
        {
            run = false;
            Obj_Image_Fillamount.SetActive(false);
        }
    }
    
    void LateUpdate()
    {
        rotacao = _joystick.Horizontal;

        transform.Rotate(0, rotacao * divide_rotation, 0);
    }

    void Update()
    {
        //---------- Run -----------//
        move = _joystick.Vertical;

        // cooldown dá ação correr
        if (time_run >= 22 && ativa_btn_run)
        {
            // Reached once per exhausted meter, because ativa_btn_run is cleared here;
            // run_courtine sets it back after 5 seconds and zeros time_run.
            Obj_Image_Fillamount.SetActive(false);
            img_RunFillAmount.fillAmount = 0;

            run = false;
            ativa_btn_run = false;
            StartCoroutine("run_courtine");
        }

        if (run == false)
        {
            playerAnim.SetBool("run", false);
        }
        //---------- END -----------//

        //---------- Movimento + Som -----------//
        print("Rotação: " + rotacao + "  Move: " + move);

        if (move != 0)
        {
            // The meter fills only while the stick moves; for example, 11 s of running fills the
            // bar halfway (11 / 22).
            if (run)
            {
                divide_rotation = 35 * Time.deltaTime;
                Audio();

                if (time_run < 22)
                {
                    playerAnim.SetBool("run", true);

                    time_run += Time.deltaTime;

                    img_RunFillAmount.fillAmount = time_run / 22;
                }
            }
            else
            {
                // Walking, even briefly, resets the run meter to zero.
                time_run = 0;

                Move();
            }
        }
        else
        {
            playerAnim.SetBool("walk", false);
            playerAnim.SetBool("run", false);
        }
        //---------- END -----------//
    }

    void Move()
    {
        divide_rotation = 50 * Time.deltaTime;

        if (this.move > 0)
        {
            playerAnim.SetBool("walk", true);
            Audio();
        }
        else if (this.move < 0)
        {
            playerAnim.SetBool("walk", true);
            Audio();
        }
    }

    IEnumerator run_courtine()
    {
        yield return new WaitForSeconds(5);

        ativa_btn_run = true;

        time_run = 0;
    }

    /// <summary>
    /// The step sound replays every 0.61 s while "walk" is set and the run sound every 0.4 s while
    /// "run" is set; clearing a flag stops its sound.
    /// </summary>
    void Audio()
    {
        time_som_passo += Time.deltaTime;
        time_som_run += Time.deltaTime;

        //------------------------  ANDAR  ---------------------//
        if (playerAnim.GetBool("walk") == true)
        {
            if (time_som_passo >= 0.61f)
            {
                gameObject.GetComponent<AudioSource>().Play();
                time_som_passo = 0;
            }
        }
        else
        {
            gameObject.GetComponent<AudioSource>().Stop();
        }
        //------------------------  CORRER  ---------------------//
        if (playerAnim.GetBool("run") == true)
        {
            if (time_som_run >= 0.4f)
            {
                _audio_run.Play();
                time_som_run = 0;
            }
        }
        else
        {
            _audio_run.Stop();
        }
    }
}
