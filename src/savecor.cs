using UnityEngine;

/// <summary>
/// Empty behaviour. Attaching it has no effect.
/// </summary>
public class savecor : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
