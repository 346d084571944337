using UnityEngine;

public class DangerZone_Bullet_Shooter : MonoBehaviour
{
    public GameObject bullet_L2R, bullet_R2L, bullet_B2F, bullet_F2B;

    //condition is to decides in which directions the bullets are to be fired
    public int condition;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Called by Danger_Zone_To_Trigger_Bullet after its delay; the condition is copied from that
    /// trigger at Start.
    /// </summary>
    public void FireNow()
    {
       // Conditions 1–4 map to yaw 90, 270, 0 and 180, the same as the hint string
       // "x_1_-x_2_z_3_-z_4".
       if (condition == 1)
            {
                Instantiate(bullet_L2R, this.transform.position, Quaternion.Euler(0, 90, 0));
            }
            else if (condition == 2)
            {
                Instantiate(bullet_R2L, this.transform.position, Quaternion.Euler(0, 270, 0));
            }
            else if (condition == 3)
            {
                Instantiate(bullet_B2F, this.transform.position, Quaternion.Euler(0, 0, 0));
            }
            else if (condition == 4)
            {
                Instantiate(bullet_F2B, this.transform.position, Quaternion.Euler(0, 180, 0));
            }
        
    }
}
