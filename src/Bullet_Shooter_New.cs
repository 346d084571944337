using UnityEngine;
using System.Collections;

public class Bullet_Shooter_New : MonoBehaviour
{
    public GameObject bulletShooterDir, bullet_Shooter_Direction;
    public GameObject[] bullet;

    public float fire_Interval_Time;

    public int forceIntensity;

    public int firingNum;

    // Starts firing each time its level is shown; hiding the level stops the coroutine.
    void OnEnable()
    {
        StartCoroutine("Fire_Bullet");
    }

    // Update is called once per frame
    void Update()
    {
        // Wraps the index so firing cycles through the pooled bullets.
        if(firingNum > bullet.Length - 1)
        {
            firingNum = 0;
        }
    }

    /// <summary>
    /// This runs only once per frame, so the coroutine can read firingNum one past the end if it
    /// increments between frames.
    /// </summary>
    IEnumerator Fire_Bullet()
    {
        yield return new WaitForSeconds(fire_Interval_Time);

        while (true)
        {
            yield return new WaitForSeconds(fire_Interval_Time);

            bullet[firingNum].SetActive(true);
            // Each bullet is only activated here; BulletResseter deactivates it when it leaves.
            firingNum++;

            yield return new WaitForSeconds(fire_Interval_Time);
        }

    }
}
