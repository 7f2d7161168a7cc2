/*
 * Tracks hunger as a whole percentage kept in the PlayerPrefs key "fome". Update reads the key
 * again each frame, so writes from other scripts, such as the revive in morte, take effect at
 * once. Every 12 seconds of summed frame time hunger drops by one and stops at 0. At 8 or below a
 * warning shows once until hunger goes back above 8. At 0 the death trigger fires and the death
 * panel opens.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class fome : MonoBehaviour
{
	
	public float f_fome;
	public int int_fome;
	public GameObject panel_morte;
	public Animator player;
	public GameObject ui_notification;
	public GameObject img_notification;
	public Text txt_notification;

	bool fome_notif;

	public Text txt_fome;
	bool desliga;

	void Start ()
    {
		// On a first run the key is seeded with 100.
		if(PlayerPrefs.HasKey("fome"))
		int_fome = PlayerPrefs.GetInt("fome");
		else
        {
			PlayerPrefs.SetInt("fome", 100);
			int_fome = 100;
		}
	}
	void Update ()
    {
		f_fome += Time.deltaTime;
		txt_fome.text = PlayerPrefs.GetInt("fome") + "%";
		int_fome = PlayerPrefs.GetInt("fome");

        // While U is held, hunger is written as 0 on every frame.
        if (Input.GetKey (KeyCode.U))
        {
			PlayerPrefs.SetInt("fome", 0);
		}
		
		if(f_fome >= 12)
		{
			f_fome = 0;
            if (int_fome > 0)
            {
				PlayerPrefs.SetInt("fome", int_fome - 1);
				desliga = false;
			}
        }

        if (int_fome <= 8)
        {
            if (!fome_notif)
            {
				txt_notification.text = "Você Esta Prestes A Morrer De Fome!";
				ui_notification.SetActive(true);
				img_notification.SetActive(true);
				fome_notif = true;
			}
        }
        else
        {
			fome_notif = false;
		}
            

        // desliga stops the death from firing again on every frame at 0. Only a later decrement
        // clears it, which needs hunger above 0.
        if (int_fome == 0 && desliga == false)
        {
			player.SetTrigger("death");
			panel_morte.SetActive(true);
			desliga = true;
		}


        // Below 20 is red, above 50 white, 21 to 49 yellow. Exactly 20 or 50 matches no branch, so
        // the colour stays as it was.
        if (int_fome < 20)
        {
			txt_fome.color = Color.red;
		}
        else
        {
			if(int_fome > 50)
            {
				txt_fome.color = Color.white;
			}
            else
            {
                if (int_fome > 20 & int_fome < 50)
                {
					txt_fome.color = Color.yellow;
				}
			}
		}
	}
}
