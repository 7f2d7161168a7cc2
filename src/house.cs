using UnityEngine;

/// <summary>
/// Holds only the gate reference.
/// </summary>
public class house : MonoBehaviour
{
    public GameObject portao;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
