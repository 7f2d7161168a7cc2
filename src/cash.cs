using UnityEngine;
using UnityEngine.UI;

public class cash : MonoBehaviour
{
    public int cash_ = 900;
    public Text txt_cash;
   
    

    private void OnEnable()
    {

        // Re-runs the load and the label refresh each time the panel is shown, so the text matches
        // the saved value.
        Start();
        Update();

    }

    // Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.HasKey("cash"))
        {
           cash_ =  PlayerPrefs.GetInt("cash");
        }
        else
        {
            // A missing "cash" key seeds 950 and saves it; the field's 900 is always overwritten
            // here.
            cash_ = 950;
            PlayerPrefs.SetInt("cash", cash_);
        }

       
    }

    // Update is called once per frame
    void Update()
    {
        // Example: 950 shows as "$950,00".
        txt_cash.text = "$" + cash_ + ",00";
        
    }


}
