/*
 * Turns a trigger volume into a lock the player opens by walking into it. OnTriggerEnter swaps the
 * sprite to unlocked_Sprite and plays any attached sound. It also applies a level-numbered special
 * case to special_Case_GameObject, once per visit. Update reads that sprite each frame and eases
 * up to three gates, or the level 37 object, toward their targets.
 */
using UnityEngine;

public class Lock : MonoBehaviour
{
    public Sprite unlocked_Sprite;
    public GameObject gate_1;
    public GameObject gate_2;
    public GameObject gate_3;

    public Vector3 gate_1_NewPosition;
    public Vector3 gate_2_NewPosition;
    public Vector3 gate_3_NewPosition;

    public Vector3 special_Case_GameObject_NewPosition;
    public GameObject special_Case_GameObject;
    public bool special_Case;
    public int special_Case_Level_Num;

    public float lerpSpeed = 0.1f;
    /// <summary>
    /// Set on the first player entry and cleared on exit; it guards only the special-case block,
    /// not the sprite change or the sound.
    /// </summary>
    bool triggered;

    /// <summary>
    /// Cached in Start and read by Update every frame, so the object needs a SpriteRenderer.
    /// </summary>
    SpriteRenderer sp;
    // Start is called before the first frame update
    void Start()
    {
        sp = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Gates move while the lock shows its unlocked sprite, so they go on after the player
        // leaves; Lock_Unlock_Management's reset shows the locked sprite again.
        if (!special_Case && sp.sprite == unlocked_Sprite)
        {

            // A target of Vector3.zero means no gate, and gates are taken in order: three nonzero
            // targets move all three, the first two nonzero move gates 1 and 2, otherwise only
            // gate 1; gates 2 and 3 never move while gate 1's target is zero.
            if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero) && !gate_3_NewPosition.Equals(Vector3.zero))
            {
                // Lerp with t = lerpSpeed covers that fraction of the remaining distance each
                // frame: from x = 0 toward x = 10 at 0.1 the gate reaches 1, then 1.9, then 2.71,
                // closing in gradually at a pace tied to frame rate.
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_NewPosition, lerpSpeed);
                gate_3.transform.position = Vector3.Lerp(gate_3.transform.position, gate_3_NewPosition, lerpSpeed);
            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero) && !gate_2_NewPosition.Equals(Vector3.zero) )
            {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
                gate_2.transform.position = Vector3.Lerp(gate_2.transform.position, gate_2_NewPosition, lerpSpeed);

            }
            else if (!gate_1_NewPosition.Equals(Vector3.zero))
            {
                gate_1.transform.position = Vector3.Lerp(gate_1.transform.position, gate_1_NewPosition, lerpSpeed);
            }
        }
        else if (special_Case && special_Case_Level_Num == 37 && sp.sprite == unlocked_Sprite)
        {
            // Only level 37 keeps moving here; the other special cases act once inside
            // OnTriggerEnter.
            special_Case_GameObject.transform.position = Vector3.Lerp(special_Case_GameObject.transform.position, special_Case_GameObject_NewPosition, lerpSpeed);
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Set on every entry, and this sprite is what Update checks before moving anything.
            sp.sprite = unlocked_Sprite;

            // The sound plays on each entry, even while triggered is already true.
            if (GetComponent<AudioSource>() != null)
            {
                GetComponent<AudioSource>().Play();
            }

           

            // Exit clears triggered, so entering again repeats the special case.
            if (!triggered)
            {
                triggered = true;
                if (special_Case)
                {
                    if (special_Case_Level_Num == 17)
                    {
                        // Level 17 switches rotation on and level 31 switches it off; both need an
                        // AutoRotation component on special_Case_GameObject.
                        special_Case_GameObject.GetComponent<AutoRotation>().enabled = true;
                    }
                    
                    else if (special_Case_Level_Num == 31)
                    {
                        special_Case_GameObject.GetComponent<AutoRotation>().enabled = false;
                    }
                    
                    else if (special_Case_Level_Num == 37)
                    {
                        // The first Lerp step; Update goes on sliding the object while the lock
                        // shows unlocked.
                        special_Case_GameObject.transform.position = Vector3.Lerp(special_Case_GameObject.transform.position, special_Case_GameObject_NewPosition, lerpSpeed);
                    }
                    
                    else if (special_Case_Level_Num == 52)
                    {
                        // Levels 52, 73 and 92 all hide the object the same way.
                        special_Case_GameObject.SetActive(false);
                    }
                    
                    else if (special_Case_Level_Num == 73)
                    {
                        special_Case_GameObject.SetActive(false);
                    }
                    
                    else if (special_Case_Level_Num == 92)
                    {
                        special_Case_GameObject.SetActive(false);
                    }
                }
            }
           
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if(other.tag == "Player")
        {
            triggered = false;
        }
    }

}
