/*
 * When any "casa2" key is saved, moves this object to StartlocalPlayer's local position at start.
 */
using UnityEngine;

public class startlocal : MonoBehaviour
{
    public Transform StartlocalPlayer;

    void Start()
    {
        if (PlayerPrefs.HasKey("casa2"))
        {
            gameObject.transform.localPosition = StartlocalPlayer.localPosition;
        }
    }
}
