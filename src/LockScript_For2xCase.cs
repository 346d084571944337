/*
 * Works as a pressure lock that slides up to three gates out of the way while the player stands on
 * it and slides them back after the player leaves. Entering or leaving swaps the sprite between
 * unlocked and locked and plays the attached sound. Update eases the gates every frame in either
 * state, so they keep moving until the player enters or leaves again.
 */
using UnityEngine;

public class LockScript_For2xCase : MonoBehaviour
{
    public Sprite lockedSprite, unlockedSprite;
    public GameObject gate_1, gate_2, gate_3;
    public Vector3 gate_1_NewPosition, gate_2_NewPosition, gate_3_NewPosition;
    public Vector3 gate_1_OriginalPosition, gate_2_OriginalPosition, gate_3_OriginalPosition;
    private bool playerEntered;
    private AudioSource ads;
    /// <summary>
    /// The fraction of the remaining distance covered each frame: with 0.1, a gate 10 units away
    /// moves 1 unit, then 0.9, nearing the target without landing on it exactly, at a pace tied to
    /// frame rate.
    /// </summary>
    public float lerpSpeed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        ads = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerEntered)
        {
            // A Vector3.zero target marks a gate as unused. All three set moves three gates, the
            // first two set moves two, and only the first set moves one, so a gate cannot be sent
            // to the world origin.
            if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero) && !gate_3_NewPosition.Equals(Vector3.zero)) {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_NewPosition, lerpSpeed);
                gate_3.transform.position = Vector3.Lerp(gate_3.transform.position, gate_3_NewPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero)) { 
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_NewPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero)) {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
            }
        }
        else if (!playerEntered)
        {
            // The return uses the same new-position tests to pick which gates move back, so each
            // gate with a new position needs its original position filled in.
            if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero) && !gate_3_NewPosition.Equals(Vector3.zero)) {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_OriginalPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_OriginalPosition, lerpSpeed);
                gate_3.transform.position = Vector3.Lerp(gate_3.transform.position, gate_3_OriginalPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero)) {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_OriginalPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_OriginalPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero)) {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_OriginalPosition, lerpSpeed);
            }
        }
    }
    void OnTriggerEnter(Collider other) {
        if (other.tag.Equals("Player"))
        {
            playerEntered = true;
            GetComponent<SpriteRenderer>().sprite = unlockedSprite;
            ads.Play();
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag.Equals("Player"))
        {
            playerEntered = false;
            GetComponent<SpriteRenderer>().sprite = lockedSprite;
            ads.Play();
        }
    }
}
