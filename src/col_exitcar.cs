/*
 * The flag is set when any collider enters the trigger unless it is tagged "ig_colisao", and it is
 * cleared whenever any collider leaves, even if others still overlap.
 */
using UnityEngine;

public class col_exitcar : MonoBehaviour
{
    public bool colidir_exit_car;

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject)
        {
            colidir_exit_car = true;
        }

        if (other.gameObject.CompareTag("ig_colisao"))
        {
            colidir_exit_car = false;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject)
        {
            colidir_exit_car = false;
        }
    }
}
