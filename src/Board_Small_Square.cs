/*
 * Tints this square's sprite grey while an object tagged Player is inside its trigger, and turns
 * it back to white when that object leaves.
 */
using UnityEngine;

public class Board_Small_Square : MonoBehaviour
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
        if(other.CompareTag("Player"))
        {
            GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player")) 
        {
            // White leaves the sprite's own colours untinted.
            GetComponent<SpriteRenderer>().color = new Color(1, 1, 1);
        }
        
    }

}
