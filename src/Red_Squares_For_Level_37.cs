/*
 * Acts as a one-way floor switch. When the player enters, it plays the lock object's sound, gives
 * the lock its locked sprite, tints itself blue and starts easing up to three gates toward their
 * new positions. Leaving restores the white tint and stops the easing. Nothing moves the gates
 * back, so they stay where they reached.
 */
using UnityEngine;

public class Red_Squares_For_Level_37 : MonoBehaviour
{
    public GameObject Lock_Of_This_Level;
    public Sprite lockedSprite;
    private SpriteRenderer sp;
    private AudioSource ads = null;
    public GameObject gate_1, gate_2, gate_3;
    public Vector3 gate_1_NewPosition, gate_2_NewPosition, gate_3_NewPosition, special_Case_GameObject_NewPosition;
    private bool triggered;
    public float lerpSpeed = 0.1f;
    // Start is called before the first frame update
    void Start()
    {
        sp = GetComponent<SpriteRenderer>();
        // The sound comes from the lock object rather than this square, so Lock_Of_This_Level must
        // carry an AudioSource.
        ads = Lock_Of_This_Level.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (triggered)
        {
            // As in LockScript_For2xCase, a zero target marks an unused gate, so three, two or one
            // gates move depending on which new positions are set.
            if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero) && !gate_3_NewPosition.Equals(Vector3.zero))
            {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_NewPosition, lerpSpeed);
                gate_3.transform.position = Vector3.Lerp(gate_3.transform.position, gate_3_NewPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero))
            {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_NewPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero))
            {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            triggered = true;
            ads.Play();
            // Pure blue marks the square as pressed; white on exit leaves the sprite untinted.
            sp.color = new Color(0f, 0f, 1f);
            Lock_Of_This_Level.GetComponent<SpriteRenderer>().sprite = lockedSprite;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            triggered = false;
            sp.color = new Color(1f, 1f, 1f);
        }
    }
}
