using UnityEngine;

public class Practice : MonoBehaviour
{
    public long speed;
    public GameObject gm;
    Rigidbody rb;
    TrailRenderer tr;

    SavingGameData sv;
    void Start()
    {
        gm = GameObject.Find("GameManager");

        rb = GetComponent<Rigidbody>();
        tr = GetComponent<TrailRenderer>();
        sv = gm.GetComponent<SavingGameData>();
    }

    void Update()
    {
        // Casting to long truncates, so 1.9 counts as 1; the trail shows once speed reaches
        // playerMoveSpeed / 40, an integer division that truncates too.
        speed = (long)rb.velocity.magnitude;

        if(speed >= sv.playerMoveSpeed / 40)
        {
            tr.enabled = true;
        }

        if (speed < sv.playerMoveSpeed / 40)
        {
            tr.enabled = false;
        }
    }
}
