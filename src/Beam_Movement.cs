/*
 * Moves this object toward the target by moveSpeed units each frame and snaps it back to the start
 * object on arrival, so the beam loops.
 */
using UnityEngine;

public class Beam_Movement : MonoBehaviour
{
    public GameObject instantiationPosition;
    public GameObject targetPosition;
    public float moveSpeed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, targetPosition.transform.position, moveSpeed);

        // MoveTowards never overshoots, so the positions become exactly equal.
        if(transform.position == targetPosition.transform.position)
        {
            transform.position = instantiationPosition.transform.position;
        }
    }
}
