/*
 * Copies the saved job name and job details from PlayerPrefs into two texts every frame, so later
 * writes show at once.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Text;
using UnityEngine;


public class estatisticas : MonoBehaviour
{
    
    public Text my_job;
    public Text dados_job;

    void Start()
    {
        
    }

    void Update()
	{
        my_job.text = PlayerPrefs.GetString("emprego");
        dados_job.text = PlayerPrefs.GetString("dado_emprego");
	}
}
