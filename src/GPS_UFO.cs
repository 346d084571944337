/*
 * Controls a hovering chaser that reaches the first player and ends the round on contact. OnEnable
 * starts the timing coroutine and the looping sound. Update follows a point above the player only
 * once catch_Player_Now is set, and it pulses the influence sprite. Touching an unprotected player
 * disables its Player script, freezes its Rigidbody, plays a clipped catch sound and opens the
 * lost panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GPS_UFO : MonoBehaviour
{
    public GameObject gameManager;
    public GameObject player;
    public GameObject influenceArea;
    public AudioClip playerCaught;
    public AudioClip GPS_UFO_Audio;

    private GameManager gm;
    private bool catch_Player_Now;
    private Vector3 abovePlayerPos;
    private Vector3 justLittleUpPos;
    private SpriteRenderer sp;
    private AudioSource ads;

    public float SpeedOfMovement = 1f;

    private void OnEnable()
    {
        gm = gameManager.GetComponent<GameManager>();
        // Any player assigned in the Inspector is replaced by the first entry of gm.players.
        player = gm.players[0];
        StartCoroutine("CatchPlayerNow");
        // Keeps the spawn x and z and lifts y to 0.7.
        justLittleUpPos = new Vector3(transform.position.x, 0.7f, transform.position.z);
        sp = influenceArea.GetComponent<SpriteRenderer>();

        ads = GetComponent<AudioSource>();
        ads.clip = GPS_UFO_Audio;
        ads.volume = 0.015f;
        ads.Play();
    }
    private void Update()
    {
        abovePlayerPos = new Vector3(player.transform.position.x,0.22f, player.transform.position.z);

        // Lerp covers a fraction of the remaining distance each frame, for example 1/60 at speed 1
        // and 60 fps, so the chaser slows as it closes in.
        if (catch_Player_Now)
        { transform.position = Vector3.Lerp(transform.position, abovePlayerPos, SpeedOfMovement * Time.deltaTime); }

        // The sine runs from -1 to 1 and is clamped to 0 through 0.6. The area stays invisible for
        // half of each cycle of about 2.1 seconds.
        float alpha = Mathf.Sin(Time.time * 3);
        alpha = Mathf.Clamp(alpha, 0, 0.6f);
        sp.color = new Color(0, 1, 0, alpha);
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (!gm.playerCantBeDestroyed)
            {
                player.GetComponent<Player>().enabled = false;
                player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                gm.playerCurrentPosition = new Vector3(transform.position.x, 0.124f, transform.position.z);
                ads.clip = playerCaught;
                ads.volume = 0.2f;
                ads.Play();
                StartCoroutine(StopAudioPlaying());
                gm.ActivateYouLostPanel();
            }
            else if (gm.playerCantBeDestroyed)
            {
                return;
            }
        }
    }
    private IEnumerator CatchPlayerNow()
    {
        while (true)
        {
            // After 2 seconds the chaser jumps up, and after 1 more second the chase starts. The
            // name-based stop keeps the loop from repeating.
            yield return new WaitForSeconds(2f);
            transform.position = justLittleUpPos;
            yield return new WaitForSeconds(1f);
            catch_Player_Now = true;
            StopCoroutine("CatchPlayerNow");
        }
    }
    private IEnumerator StopAudioPlaying () 
    {
        // Cuts the catch clip off after 0.87 seconds.
        yield return new WaitForSeconds(0.87f);
        ads.Stop();
        StopCoroutine(StopAudioPlaying());
    }
}
