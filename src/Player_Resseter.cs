using UnityEngine;

/// <summary>
/// A trigger under the whole board: a ball falling into it before the level is won ends the try.
/// </summary>
public class Player_Resseter : MonoBehaviour
{
    public GameObject gameManager;
    public int specialLevelCondition;

    private GameManager gm;

    void Start()
    {
        gm = gameManager.GetComponent<GameManager>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && !gm.playerWon)
        {
            gm.ActivateYouLostPanel();

            // Solid again on solid floors, so "Use Ball and Keep Playing" can put it back where it dropped.
            other.GetComponent<SphereCollider>().isTrigger = false;
            other.GetComponent<Rigidbody>().velocity = Vector3.zero;
            foreach (GameObject floor in gm.allFloors)
            {
                floor.GetComponent<BoxCollider>().isTrigger = false;
            }
            other.gameObject.SetActive(false);

            if (specialLevelCondition == 24)
            {
                gm.levels_0_to_100[24].GetComponent<Level_24>().ResetAnotherPlayer();
            }
            else if (specialLevelCondition == 33)
            {
                gm.levels_0_to_100[33].GetComponent<Level_33>().ResetAnotherPlayer();
            }
        }
    }
}
