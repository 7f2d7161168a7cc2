/*
 * Pausing slows time to a tenth and swaps the player canvas for the pause canvas; resuming
 * restores full speed, shows the player canvas and hides this object.
 */
using UnityEngine;


public class btnpause : MonoBehaviour
{
    public GameObject canvas_pause, canvas_mainPlayer;
    /// <summary>
    /// Static, so every instance shares one paused state.
    /// </summary>
    public static bool ispaused;

    public void Pause()
    {
        if(ispaused == false)
        {
            Time.timeScale = 0.1f;
            canvas_pause.SetActive(true);
            ispaused = true;
            canvas_mainPlayer.SetActive(false);
        }
        else
        {
            Time.timeScale = 1;
            ispaused = false;
            canvas_mainPlayer.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
