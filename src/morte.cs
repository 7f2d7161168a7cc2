/*
 * Runs the death panel. On each enable it resets the wait countdown to 35 seconds, hides the three
 * ativa objects and the three canvas_Desativa objects, and makes the wait button usable again. The
 * player revives either by pressing wait, which starts the countdown that Update runs down to
 * RevivePlayer, or by watching a rewarded Unity Ads video to the end. RevivePlayer hides the panel
 * image and the countdown objects. After 0.3 seconds TeleportaPlayer resets hunger and sleep,
 * plays the stand-up animation, brings the canvases back and disables this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine;

public class morte : MonoBehaviour
{
    Color white = Color.white;

    public Image img_espera;
    public Text txt_btnespera;
    public Button btn_esperar;

    public Text txt_seconds;
    public Image img_seconds;

    /// <summary>
    /// Start overwrites this with 35.
    /// </summary>
    public float time = 120;
    public int seconds;

    public GameObject[] ativa;
    public GameObject[] canvas_Desativa;

    bool espera;

    public GameObject player;
    
    void Start()
    {
        time = 35;
        // Only this copy is made 60% opaque; it dims the wait button after it is pressed.
        white.a = 0.6f;
        GetComponent<Image>().enabled = true;
        ativa[0].SetActive(false);
        ativa[1].SetActive(false);
        ativa[2].SetActive(false);

        canvas_Desativa[0].SetActive(false);
        canvas_Desativa[1].SetActive(false);
        canvas_Desativa[2].SetActive(false);

        img_espera.color = Color.white;
        txt_btnespera.color = Color.white;
        btn_esperar.interactable = true;

        espera = false;
    }

    void OnEnable()
    {
        Start();
    }

    void Update()
    {
        if(espera == true)
        {
            if(time > 0)
            {
                time -= Time.deltaTime;
                seconds = (int)time;
            }
            else
            {
                // Clearing espera stops the revive from repeating on later frames.
                RevivePlayer();
                espera = false;
            }

            txt_seconds.text = seconds.ToString();
            // The 35 here matches the start value, so with 17.5 s left the fill is 0.5.
            img_seconds.fillAmount = time / 35;
        }
    }

    public void Espera()
    {
        img_espera.color = white;
        txt_btnespera.color = white;
        btn_esperar.interactable = false;
        ativa[0].SetActive(true);
        ativa[1].SetActive(true);
        ativa[2].SetActive(true);
        espera = true;
    }

    public void Btn_Ads()
    {
        // If no ad is ready, the press does nothing.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = AdsAnalise };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void AdsAnalise(ShowResult result)
    {
        // Skipped or failed videos do not revive.
        if (result == ShowResult.Finished)
        {
            RevivePlayer();
        }
    }

    void RevivePlayer()
    {
        GetComponent<Image>().enabled = false;
        ativa[0].SetActive(false);
        ativa[1].SetActive(false);
        ativa[2].SetActive(false);
        StartCoroutine("TeleportaPlayer");
    }

    IEnumerator TeleportaPlayer()
    {
        yield return new WaitForSeconds(0.3f);
        // fome and sono read these keys again every frame, so writing them resets hunger and
        // sleep. Both values are far above the warning level of 8 and the death level of 0.
        PlayerPrefs.SetInt("fome", 68);
        PlayerPrefs.SetInt("sono", 100);
        player.GetComponent<Animator>().SetBool("standup", true);
        canvas_Desativa[0].SetActive(true);
        canvas_Desativa[1].SetActive(true);
        canvas_Desativa[2].SetActive(true);
        // Disabling the object means the next enable runs Start again for a fresh countdown.
        this.gameObject.SetActive(false);
    }
}
