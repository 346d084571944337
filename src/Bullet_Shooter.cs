/*
 * Fires bullet prefabs from this object's position in one of four directions. The pace is drawn at
 * random each time the object is enabled. OnEnable picks fire_Interval_Time from the table (int
 * Random.Range excludes the maximum, so the index is 0–4) and starts Fire_Bullet, which loops
 * forever. condition picks the prefab and its rotation; any other value spawns nothing, but the
 * loop keeps waiting.
 */
using UnityEngine;
using System.Collections;

public class Bullet_Shooter : MonoBehaviour
{
    float[] TimeIntervalArray = new float[5] { 0.4f, 0.6f, 0.8f, 0.9f, 1.0f };
    public GameObject bullet_L2R, bullet_R2L, bullet_B2F, bullet_F2B;

    public float fire_Interval_Time;

    public int condition; // its basically for direction of bullet which decides the orientation of object

    // Use this for initialization
    void OnEnable()
    {
        fire_Interval_Time = TimeIntervalArray[Random.Range(0, TimeIntervalArray.Length)];
        StartCoroutine("Fire_Bullet");
    }

    // Update is called once per frame
    void Update()
    {
    }

    IEnumerator Fire_Bullet()
    {
        yield return new WaitForSeconds(fire_Interval_Time);

        while (true)
        {
            // Counting the waits before and after each shot, the first shot comes at 2 ×
            // fire_Interval_Time and the next ones every 2 × fire_Interval_Time. For 0.8 that is
            // 1.6 s apart.
            yield return new WaitForSeconds(fire_Interval_Time);
            if (condition == 1)
            {
                Instantiate(bullet_L2R, this.transform.position, Quaternion.Euler(270, 90, 0));
            }
            else if (condition == 2)
            {
                Instantiate(bullet_R2L, this.transform.position, Quaternion.Euler(270, 270, 0));
            }
            else if (condition == 3)
            {
                Instantiate(bullet_B2F, this.transform.position, Quaternion.Euler(270, 0, 0));
            }
            else if (condition == 4)
            {
                Instantiate(bullet_F2B, this.transform.position, Quaternion.Euler(270, 180, 0));
            }

            yield return new WaitForSeconds(fire_Interval_Time);
        }

    }
}
