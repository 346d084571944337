/*
 * Puts the second ball of a two-hole level back at its starting point, at fixed height 0.124. It
 * also clears both holes' won flags, so a new win needs both balls to land again.
 */
using UnityEngine;

public class Level_24 : MonoBehaviour
{
    public GameObject another_StartingPoint;
    public GameObject anotherPlayer;
    public GameObject first_Destination_Hole, second_Destination_Hole;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetAnotherPlayer()
    {
        anotherPlayer.transform.position = new Vector3(another_StartingPoint.transform.position.x, 0.124f, another_StartingPoint.transform.position.z);
        first_Destination_Hole.GetComponent<First_Dest_Hole_24>().first_Dest_Hole_Won = false;
        second_Destination_Hole.GetComponent<Second_Dest_Hole_24>().second_Dest_Hole_Won = false;
    }
}
