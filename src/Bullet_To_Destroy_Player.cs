/*
 * Pushes this bullet's Rigidbody along one world axis every frame. condition picks the axis: 1 is
 * +x, 2 is −x, 3 is +z, 4 is −z, and any other value applies no force.
 */
using UnityEngine;

public class Bullet_To_Destroy_Player : MonoBehaviour
{
    public float force_Intesity;
    public int condition;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (condition == 1)
        {
            // The force is added again on every frame, not once.
            GetComponent<Rigidbody>().AddForce(Vector3.right * force_Intesity);
        }
        else if (condition == 2)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.left * force_Intesity);
        }
        else if (condition == 3)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.forward * force_Intesity);
        }
        else if (condition == 4)
        {
            GetComponent<Rigidbody>().AddForce(Vector3.back * force_Intesity);
        }
    }
}
