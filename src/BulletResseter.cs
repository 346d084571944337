using UnityEngine;

public class BulletResseter : MonoBehaviour
{
    public GameObject Initial_Pos_Of_Bullet;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Bullets leaving this trigger are sent back to the start position and deactivated, ready to
    /// be re-enabled.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Bullet"))
        {
            other.gameObject.transform.position = Initial_Pos_Of_Bullet.transform.position;
            other.gameObject.SetActive(false);
        }
    }
}
