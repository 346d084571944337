/*
 * Mirrors First_Dest_Hole_24 for the second goal hole. When the player ball enters, it nudges the
 * ball toward the hole centre, freezes it and sets its own won flag. If the first hole's flag is
 * also set, it runs the same win sequence: GameManager flags, win sound, delayed panel coroutine,
 * trigger colliders on the ball and floors, and the saved progress step. Both holes share state
 * only through their public flags, which the level scripts reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Second_Dest_Hole_24 : MonoBehaviour
{
    public GameObject gameManager, FirstDestinationHole;
    public AudioClip winingAudioClip, winingClappingAudioClip;
    public GameObject secondStartingPoint;
    /// <summary>
    /// Read by First_Dest_Hole_24 and cleared by ResetAnotherPlayer.
    /// </summary>
    public bool second_Dest_Hole_Won;

    private GameManager gm;
    private SavingGameData sg;
    private AudioSource ads = null;
    // Start is called before the first frame update
    void Start()
    {
        gm = gameManager.GetComponent<GameManager>();
        sg = gameManager.GetComponent<SavingGameData>();
        ads = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            second_Dest_Hole_Won = true;
            // The ball moves at most 0.05 units toward the centre per entry; 0.2 away becomes
            // 0.15.
            other.gameObject.transform.position = Vector3.MoveTowards(other.transform.position, transform.position, 0.05f);
            other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            // Because this hole's flag was just set, the result depends on whether the first hole
            // already holds a ball.
            if (FirstDestinationHole.GetComponent<First_Dest_Hole_24>().first_Dest_Hole_Won && second_Dest_Hole_Won)
            {
                other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                other.gameObject.transform.position = new Vector3(secondStartingPoint.transform.position.x, 0.14f, secondStartingPoint.transform.position.z);
                other.gameObject.SetActive(true);

                gm.timeTakenInCurrentLevel_float = Time.time;
                gm.playerWon = true;
                gm.playerDropped = true;
                gm.keepPlayerFixed = true;
                // The coroutine is started by name, so the string must match ActivateYouWonPanel.
                StartCoroutine("ActivateYouWonPanel");
                ads.clip = winingAudioClip;
                ads.Play();

                other.gameObject.transform.position = transform.position;
                other.GetComponent<SphereCollider>().isTrigger = true;

                gm.DestroyTNT();
                foreach (GameObject go in gm.allFloors)
                {
                    go.GetComponent<BoxCollider>().isTrigger = true;
                }
                // Only clearing the highest unlocked level raises and saves it; level 3 with
                // maxWonLevelNum 3 saves 4, and replaying level 2 changes nothing.
                if (gm.currentLevel == sg.maxWonLevelNum)
                {
                    sg.maxWonLevelNum++;
                    sg.SaveData();
                    sg.LoadSavedData();
                }
            }
        }
    }

    /// <summary>
    /// Waits 2 seconds, then plays the clapping clip, starts the particles in a random opaque
    /// colour, shows the win panel and time, and sets toControllEscape to 99. It stops emission 5
    /// seconds later.
    /// </summary>
    IEnumerator ActivateYouWonPanel()
    {

        yield return new WaitForSeconds(2f);
        ads.clip = winingClappingAudioClip;
        ads.Play();
        gm.youWon_Particle_System.enableEmission = true;
        gm.youWon_Particle_System.startColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
        gm.youWonPanel.SetActive(true);
        gm.DisplayingTimeTaken();
        gm.toControllEscape = 99;

        yield return new WaitForSeconds(5f);
        gm.youWon_Particle_System.enableEmission = false;

    }
}
