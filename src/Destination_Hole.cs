/*
 * Handles the ball reaching the goal. On entry by an object tagged Player it records Time.time,
 * flags the win and freezes the player in GameManager, snaps the ball onto the hole, plays the win
 * sound and calls DestroyTNT. It also makes every floor collider a trigger and raises the saved
 * unlock count when due. Two seconds later ActivateYouWonPanel plays applause, shows the win
 * panel, particles and time, and requests an interstitial ad. Five seconds after that it stops the
 * particles.
 */
using UnityEngine;
using System.Collections;

public class Destination_Hole : MonoBehaviour
{
    public GameObject gameManager;
    public AudioClip winingAudioClip;
    public AudioClip winingClappingAudioClip;

    private GameManager gm;
    private SavingGameData sg;

    private AudioSource ads;

    // Use this for initialization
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

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
                gm.timeTakenInCurrentLevel_float = Time.time;

                gm.playerWon = true;

                other.gameObject.transform.position = Vector3.MoveTowards(other.transform.position, this.transform.position, 0.05f);

                gm.playerDropped = true;
                gm.keepPlayerFixed = true;
                StartCoroutine("ActivateYouWonPanel");
                other.gameObject.transform.position = this.transform.position;
                other.GetComponent<SphereCollider>().isTrigger = true;

                ads.clip = winingAudioClip;
                ads.Play();

                gm.DestroyTNT();

                foreach(GameObject floor in gm.allFloors)
                {
                    floor.GetComponent<BoxCollider>().isTrigger = true;
                }

            // Only a win on the newest unlocked level unlocks another: winning level 3 when
            // maxWonLevelNum is 3 makes it 4. Replaying an earlier level changes nothing.
            if (gm.currentLevel == sg.maxWonLevelNum)
            {
                sg.maxWonLevelNum++;
                // Saves first, then loads the data back.
                sg.SaveData();
                sg.LoadSavedData();
            }

            gm.advertismentCount++;
        }
    }

    IEnumerator ActivateYouWonPanel()
    {
        yield return new WaitForSeconds(2);

        ads.clip = winingClappingAudioClip;
        ads.Play();
        // The first three entries of gm.players are shown and all the others hidden, so the array
        // must hold at least three.
        for (int i = 0; i < 3; i++)
        {
            gm.players[i].SetActive(true);
        }

        for(int i = 3; i < gm.players.Length; i++)
        {
            gm.players[i].SetActive(false);
        }

        gm.youWon_Particle_System.enableEmission = true;
        gm.youWon_Particle_System.startColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f), 1f);
        gm.youWonPanel.SetActive(true);

        gm.DisplayingTimeTaken();

        gm.toControllEscape = 99;

        gm.ShowDefaultInterStitialAds();

        yield return new WaitForSeconds(5);
        gm.youWon_Particle_System.enableEmission = false;

    }
}
