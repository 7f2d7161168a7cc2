/*
 * Exit deactivates the game object holding this component, hiding it and its children.
 */
using UnityEngine;
using UnityEngine.UI;

public class credits : MonoBehaviour
{

    public void Exit(){
        gameObject.SetActive(false);
    }

}
