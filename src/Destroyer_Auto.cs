/*
 * Raises and lowers this object in a loop by switching its local z scale between 0.4 and 0.08. The
 * wait times are drawn each time the object is enabled. Int Random.Range excludes the maximum, so
 * restWaitTime is 1–3 s and scaledWaitTime 2–5 s.
 */
using UnityEngine;
using System.Collections;

public class Destroyer_Auto : MonoBehaviour
{
    int restWaitTime, scaledWaitTime;
    bool scaled;
    // Use this for initialization
    void OnEnable()
    {
        restWaitTime = Random.Range(1, 4);
        scaledWaitTime = Random.Range(2, 6);
        StartCoroutine("AutoScale");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator AutoScale()
    {
        while (true)
        {
            yield return new WaitForSeconds(restWaitTime);
            if (scaled == false)
            {
                transform.localScale = new Vector3(9.54f, 9.54f, 0.4f);
                scaled = true;
            }
            yield return new WaitForSeconds(scaledWaitTime);
            if (scaled == true)
            {
                transform.localScale = new Vector3(9.54f, 9.54f, 0.08f);
                scaled = false;
            }

            // With this wait and the one at the top, the object stays lowered for twice
            // restWaitTime: 4 s for 2.
            yield return new WaitForSeconds(restWaitTime);
        }
    }
}
