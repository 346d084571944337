using UnityEngine;
using System.Collections;

public class Destroyer : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            // Raising the z scale to 0.4 makes the hazard stick up for 5 seconds.
            transform.localScale = new Vector3(9.54f, 9.54f, 0.4f);
            // A touch while raised starts the 5 seconds again.
            StopCoroutine("ScaleToOriginal");
            StartCoroutine("ScaleToOriginal");
        }
    }


    IEnumerator ScaleToOriginal()
    {
        while(true)
        {
        // Waits 5 seconds, then flattens it back; the StopCoroutine with a string ends this loop
        // after the first pass.
        yield return new WaitForSeconds(5);
        transform.localScale = new Vector3(9.54f, 9.54f, 0.0001f);
            StopCoroutine("ScaleToOriginal");
        yield return new WaitForSeconds(1);
        }
    }
}
