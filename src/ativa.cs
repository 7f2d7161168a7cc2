/*
 * Each frame switches on entries 0 to number_objts; disabling switches off that entry, drops the
 * count by one when above zero, and switches off the new last entry.
 */
using UnityEngine;

public class ativa : MonoBehaviour
{
    public int number_objts;
    public GameObject[] objs_ativa;

    void Start()
    {
        
    }

    void Update()
    {
        for(int i = 0; i <= number_objts;i++)
        {
            objs_ativa[i].SetActive(true);
        }
    }

    void OnDisable()
    {
        objs_ativa[number_objts].SetActive(false);
        if (number_objts > 0) number_objts -= 1;
        objs_ativa[number_objts].SetActive(false);
    }
}
