/*
 * Eases the camera toward one of three viewpoints around a head transform and pulls it in to the
 * first obstacle between them. While entervehiclemobile reports the player inside a car, head and
 * viewpoints come from the pos_car component; otherwise from the player's own points.
 */
using UnityEngine;

public class camsegue : MonoBehaviour
{
    public GameObject scripts_player;
    public Transform cabeca, cabeca_player;
    public Transform[] pos_cam, pos_player;
    public int id;
    RaycastHit hit;
    public Vector3 vel = Vector3.zero;
    float rotacao;

    void Start()
    {
        id = 2;
        Camreset();
    }

    /// <summary>
    /// Cycles id 0 → 1 → 2 → 0; Start begins at 2, so the first switch gives 0.
    /// </summary>
    public void Switch_CAM()
    {
        if (id < 2)
        {
            id++;
        }
        else if (id > 1)
        {
            id = 0;
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.C) && id < 2)
        {
            id++;
        }
        else if (Input.GetKeyDown(KeyCode.C) && id > 1)
        {
            id = 0;
        }

        // Checked every frame, so the car points follow pos_car as soon as it replaces them.
        if (scripts_player.GetComponent<entervehiclemobile>().dentro_carro)
        {
            cabeca = scripts_player.GetComponent<pos_car>().cabeca_car;
            pos_cam[0] = scripts_player.GetComponent<pos_car>().pos1; 
            pos_cam[1] = scripts_player.GetComponent<pos_car>().pos2; 
            pos_cam[2] = scripts_player.GetComponent<pos_car>().pos3; 
        }
        else
        {
            Camreset();
        }
    }

    public void Camreset()
    {
        cabeca = cabeca_player;
        pos_cam[0] = pos_player[0];
        pos_cam[1] = pos_player[1];
        pos_cam[2] = pos_player[2];
    }

    void FixedUpdate()
    {
        transform.LookAt(cabeca);

        // A blocked line sends the camera toward the hit point instead; both branches share vel
        // with a 0.9 s smooth time.
        if (!Physics.Linecast(cabeca.position, pos_cam[id].position))
        {
            transform.position = Vector3.SmoothDamp(transform.position, pos_cam[id].position, ref vel, 0.9f);
            Debug.DrawLine(cabeca.position, pos_cam[id].position);
        }
        else if (Physics.Linecast(cabeca.position, pos_cam[id].position, out hit))
        {
            transform.position = Vector3.SmoothDamp(transform.position, hit.point, ref vel, 0.9f);
        }
    }
}
