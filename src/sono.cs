/*
 * Tracks sleep as a whole percentage in the PlayerPrefs key "sono", read again each frame, so
 * outside writes such as morte's revive apply at once. Every 19 seconds of summed frame time it
 * drops by one and stops at 0. At 8 or below a warning shows once until sleep goes back above 8.
 * At 0 the death trigger fires and the shared death panel opens.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class sono : MonoBehaviour
{
    
    public float time_sono;
    public int int_sono;
	public GameObject panel_morte;
	public Animator player;
	public GameObject ui_notification;
	public GameObject img_notification;
	public Text txt_notification;

	bool sono_notif;
	public Text txt_sono;
	bool desliga;

	void Start ()
    {
		// On a first run the key is seeded with 100.
		if(PlayerPrefs.HasKey("sono"))
		int_sono = PlayerPrefs.GetInt("sono");
		else
        {
			int_sono = 100;
			PlayerPrefs.SetInt("sono", int_sono);
		}
	}
	void Update ()
    {
        time_sono += Time.deltaTime;

		txt_sono.text = PlayerPrefs.GetInt("sono") + "%";
		int_sono = PlayerPrefs.GetInt("sono");

		// With the 19-second step, a full 100 takes about 1900 seconds to reach 0.
		if(time_sono >= 19)
		{
			time_sono = 0;

			if(int_sono > 0)
			{
				int_sono = int_sono - 1;
				PlayerPrefs.SetInt("sono", int_sono);
				desliga = false;					
			}
        }


        if (int_sono <= 8)
        {
            if (!sono_notif)
            {
				txt_notification.text = "Você Esta Prestes A Morrer De Sono!";
				img_notification.SetActive(true);
				ui_notification.SetActive(true);
				sono_notif = true;
			}
        }
        else
        {
			sono_notif = false;
		}
            
		// desliga stops the death from firing on every frame at 0; only a later decrement above 0
		// clears it.
		if(int_sono == 0 && desliga == false)
        {
			player.SetTrigger("death");
			panel_morte.SetActive(true);
			desliga = true;
		}

		// Below 20 is red, above 50 white, 21 to 49 yellow; exactly 20 or 50 leaves the colour as
		// it was.
		if(int_sono < 20)
        {
			txt_sono.color = Color.red;
        }
        else
        {
			if(int_sono > 50)
            {
				txt_sono.color = Color.white;
            }
            else
            {
				if(int_sono > 20 & int_sono < 50)
                {
					txt_sono.color = Color.yellow;
				}
            }
        }
	}
}
