/*
 * Shows a loading panel and loads a scene by build index asynchronously, updating a fill bar and a
 * percentage text each frame until it is done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loading : MonoBehaviour
{
    public Text txt_load;
    public GameObject loading_panel;
    public Image img_progressbar;

    float progress;
    int int_prog;
    string loding;

    public void LoadGame(int sceneindex)
    {
        loading_panel.SetActive(true);

        StartCoroutine(LoadAsync(sceneindex));
    }

    IEnumerator LoadAsync(int sceneindex)
    {
        AsyncOperation operacao = SceneManager.LoadSceneAsync(sceneindex);

        while (!operacao.isDone)
        {
            // Progress stops at 0.9 until the scene activates, so dividing by 0.9 maps that point
            // to full; for example, 0.45 becomes 0.5 and shows "50%".
            progress = Mathf.Clamp01(operacao.progress / .9f);
            img_progressbar.fillAmount = progress;
            int_prog = (int)(progress * 100);
            txt_load.text = "" + int_prog + "%";
            yield return null;
        }
    }
}
