/*
 * Blows an object tagged Player along one world axis while it is inside this trigger: 1 is +x, 2
 * is −x, 3 is +z, 4 is −z, and any other value gives no push. It pushes with strength
 * reflectingIntensity once on entry and again on each stay callback, and plays this object's
 * AudioSource. Start replaces the ads field with this object's own AudioSource, so one set in the
 * Inspector is overwritten.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{

    public int condition;

    public AudioSource ads;
    public string con = "x_1_-x_2_z_3_-z_4";

    public int reflectingIntensity = 50;

    // Use this for initialization
    void Start()
    {
        ads = GetComponent<AudioSource>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (condition == 1)
            {
                // Uses the default ForceMode.Force, so the ball's mass and the physics step set
                // how much this changes its speed.
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * reflectingIntensity);
            }
            else if (condition == 2)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * reflectingIntensity);
            }
            else if (condition == 3)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.forward * reflectingIntensity);
            }
            else if (condition == 4)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * reflectingIntensity);
            }

            // Play restarts the clip from the beginning, even if it is already playing.
            ads.Play();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (condition == 1)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * reflectingIntensity);
            }
            else if (condition == 2)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * reflectingIntensity);
            }
            else if (condition == 3)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.forward * reflectingIntensity);
            }
            else if (condition == 4)
            {
                other.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * reflectingIntensity);
            }

            // Play only when the clip has finished, so it plays through while the ball stays inside.
            if (!ads.isPlaying)
            {
                ads.Play();
            }
        }
    }
}
