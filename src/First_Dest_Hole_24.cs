/*
 * Runs the win check for one of two goal holes in a two-ball level. When the player ball enters,
 * it pulls the ball slightly toward the hole's centre, freezes it and marks this hole as won. The
 * win sequence runs only if Second_Dest_Hole_24 is also marked won, so whichever ball lands last
 * finishes the level. The win sequence sets the GameManager flags, plays the win clip, starts the
 * delayed panel coroutine, turns the ball and floor colliders into triggers and may raise the
 * saved level count. The level scripts' ResetAnotherPlayer clears both flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class First_Dest_Hole_24 : MonoBehaviour
{
    public GameObject gameManager, SecondDestinationHole;
    public AudioClip winingAudioClip, winingClappingAudioClip;
    public GameObject firstStartingPoint;
    /// <summary>
    /// Set by this hole's trigger and read by Second_Dest_Hole_24; cleared by ResetAnotherPlayer in
    /// the level scripts.
    /// </summary>
    public bool first_Dest_Hole_Won;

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

            first_Dest_Hole_Won = true;
            // MoveTowards moves the ball at most 0.05 units toward the hole centre, so a ball 0.3
            // units away ends 0.25 away.
            other.gameObject.transform.position = Vector3.MoveTowards(other.transform.position, transform.position, 0.05f);
            other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            // The first flag was just set, so this really tests whether the second hole has
            // already caught its ball.
            if (first_Dest_Hole_Won && SecondDestinationHole.GetComponent<Second_Dest_Hole_24>().second_Dest_Hole_Won)
            {
                other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                other.gameObject.transform.position = new Vector3(firstStartingPoint.transform.position.x, 0.14f, firstStartingPoint.transform.position.z);
                other.gameObject.SetActive(true);

                gm.timeTakenInCurrentLevel_float = Time.time;
                gm.playerWon = true;
                gm.playerDropped = true;
                gm.keepPlayerFixed = true;
                // The coroutine is started by its name string, so renaming ActivateYouWonPanel
                // means changing this string too.
                StartCoroutine("ActivateYouWonPanel");
                ads.clip = winingAudioClip;
                ads.Play();

                other.gameObject.transform.position = transform.position;
                other.GetComponent<SphereCollider>().isTrigger = true;

                gm.DestroyTNT();
                // Every floor must carry a BoxCollider; turning them into triggers stops them
                // holding anything up.
                foreach (GameObject go in gm.allFloors)
                {
                    go.GetComponent<BoxCollider>().isTrigger = true;
                }
                // Progress rises only when the highest unlocked level is cleared, so replaying an
                // earlier level leaves the save alone; currentLevel 5 with maxWonLevelNum 5 saves
                // 6.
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
    /// After 2 seconds it swaps the same source to the clapping clip, starts the particles in a
    /// random opaque colour, shows the win panel and time, and sets toControllEscape to 99. After 5
    /// more seconds it stops emission.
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
