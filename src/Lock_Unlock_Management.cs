/*
 * Keeps the starting state of each level's gates, rotators, laser trigger cubes and next-step
 * groups so it can all be put back in one call. Start records every gate's world position through
 * Getting_GatesPosOnStart and caches an L_76_Next_StepManager from each of the four next-step
 * objects. Reset_Locks_Sprites then uses that state: active lock icons get their locked sprites
 * back, rotators and lasers are switched back, gates jump home and only the first two groups of
 * each next-step sequence stay open. The reset needs Start to have run, since until then the
 * stored positions still hold Vector3.zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lock_Unlock_Management : MonoBehaviour
{
    public GameObject L_11_Gate;
    public GameObject L_14_Gate;
    public GameObject L_17_Rotator;
    public GameObject L_18_Gate;
    public GameObject L_29_Gate;
    public GameObject L_31_RotatingWalls;
    public GameObject L_37_Gate;
    public GameObject L_47_Gate;
    public GameObject L_52_Laser_TriggerCube;
    public GameObject L_67_Gate;
    public GameObject L_68_Gate_1;
    public GameObject L_68_Gate_2;
    public GameObject L_70_Gate_1;
    public GameObject L_70_Gate_2;
    public GameObject L_70_Gate_3;
    public GameObject L_70_Gate_4;
    public GameObject L_73_Gate_1;
    public GameObject L_73_Gate_2;
    public GameObject L_73_Gate_3;
    public GameObject L_73_Laser_TriggerCube;
    public GameObject L_84_Gate;
    public GameObject L_92_Laser_TriggerCube;
    public GameObject L_97_Gate;

    public GameObject _2X_Gate_54;
    public GameObject _2X_Gate_57;
    public GameObject _2X_Gate_62;
    public GameObject _2X_Gate_69;
    public GameObject _2X_Gate_79;



    public GameObject L_76_Next_Steps;
    public GameObject L_88_Next_Steps;
    public GameObject L_91_Next_Steps;
    public GameObject L_94_Next_Steps;

    /// <summary>
    /// Every element that is active during a reset must carry a SpriteRenderer, since the reset
    /// fetches it and assigns the sprite directly.
    /// </summary>
    public GameObject[] lockIcon_Locks;
    public GameObject[] roundedIcon_Locks;

    public Sprite lockIcon_Locked;
    public Sprite roundedIcon_Locked;

    /// <summary>
    /// Home positions in world space, filled by Getting_GatesPosOnStart and read back by
    /// Reset_Locks_Sprites.
    /// </summary>
    Vector3 L_11_Gate_Pos;
    Vector3 L_14_Gate_Pos;
    Vector3 L_18_Gate_Pos;
    Vector3 L_29_Gate_Pos;
    Vector3 L_37_Gate_Pos;
    Vector3 L_47_Gate_Pos;

    Vector3 L_67_Gate_Pos;
    Vector3 L_68_Gate_1_Pos;
    Vector3 L_68_Gate_2_Pos;

    Vector3 L_70_Gate_1_Pos;
    Vector3 L_70_Gate_2_Pos;
    Vector3 L_70_Gate_3_Pos;
    Vector3 L_70_Gate_4_Pos;

    Vector3 L_73_Gate_1_Pos;
    Vector3 L_73_Gate_2_Pos;
    Vector3 L_73_Gate_3_Pos;

    Vector3 L_84_Gate_Pos;
    Vector3 L_97_Gate_Pos;

    /// <summary>
    /// All four hold the same component type, L_76_Next_StepManager, taken from different objects.
    /// </summary>
    L_76_Next_StepManager l_76;
    L_76_Next_StepManager l_88;
    L_76_Next_StepManager l_91;
    L_76_Next_StepManager l_94;

    Vector3 _2X_Gate_54_Pos;
    Vector3 _2X_Gate_57_Pos;
    Vector3 _2X_Gate_62_Pos;
    Vector3 _2X_Gate_69_Pos;
    Vector3 _2X_Gate_79_Pos;

    public string _2X_GatesHere = "_____________________________";
    public string NextStepsHere = "_____________________________";


    // Start is called before the first frame update
    void Start()
    {
        // The home positions are wherever the gates sit when Start runs.
        Getting_GatesPosOnStart();
        // Each of the four objects needs this component, because the reset indexes into
        // nextStepGroups on every one.
        l_76 = L_76_Next_Steps.GetComponent<L_76_Next_StepManager>();
        l_88 = L_88_Next_Steps.GetComponent<L_76_Next_StepManager>();
        l_91 = L_91_Next_Steps.GetComponent<L_76_Next_StepManager>();
        l_94 = L_94_Next_Steps.GetComponent<L_76_Next_StepManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Gates and icons snap back at once; nothing here lerps. The triggered flag on each Lock is not
    /// touched.
    /// </summary>
    public void Reset_Locks_Sprites()
    {
        foreach(GameObject icon in lockIcon_Locks)
        {
            // Inactive icons are skipped and keep whatever sprite they had.
            if (icon.activeSelf)
            {
                icon.GetComponent<SpriteRenderer>().sprite = lockIcon_Locked;

            }
        }

        foreach (GameObject icon in roundedIcon_Locks)
        {
            if (icon.activeSelf)
            {
                icon.GetComponent<SpriteRenderer>().sprite = roundedIcon_Locked;

            }
        }

        // level rotatorstuff
        L_17_Rotator.GetComponent<AutoRotation>().enabled = false;
        // Disabling AutoRotation alone would leave the rotator at its last angle, so its rotation
        // is also set back to identity; the level 31 walls get the opposite treatment and start
        // spinning again.
        L_17_Rotator.transform.rotation = Quaternion.identity;
        L_31_RotatingWalls.GetComponent<AutoRotation>().enabled = true;

        //l_52 lasers
        L_52_Laser_TriggerCube.SetActive(true);
        //l_73 lasers
        L_73_Laser_TriggerCube.SetActive(true);

        //l_92 lasers
        L_92_Laser_TriggerCube.SetActive(true);
        

        // gates going back
        L_11_Gate.transform.position = L_11_Gate_Pos;
        L_14_Gate.transform.position = L_14_Gate_Pos;
        L_18_Gate.transform.position = L_18_Gate_Pos;
        L_29_Gate.transform.position = L_29_Gate_Pos;
        L_37_Gate.transform.position = L_37_Gate_Pos;
        L_47_Gate.transform.position = L_47_Gate_Pos;

        L_67_Gate.transform.position = L_67_Gate_Pos;
        L_68_Gate_1.transform.position = L_68_Gate_1_Pos;
        L_68_Gate_2.transform.position = L_68_Gate_2_Pos;

        L_70_Gate_1.transform.position = L_70_Gate_1_Pos;
        L_70_Gate_2.transform.position = L_70_Gate_2_Pos;
        L_70_Gate_3.transform.position = L_70_Gate_3_Pos;
        L_70_Gate_4.transform.position = L_70_Gate_4_Pos;

        L_73_Gate_1.transform.position = L_73_Gate_1_Pos;
        L_73_Gate_2.transform.position = L_73_Gate_2_Pos;
        L_73_Gate_3.transform.position = L_73_Gate_3_Pos;

        L_84_Gate.transform.position = L_84_Gate_Pos;
        L_97_Gate.transform.position = L_97_Gate_Pos;


        // setting active 
        l_76.nextStepGroups[0].SetActive(true);
        // Groups 0 and 1 are reopened for each sequence, so every nextStepGroups array needs at
        // least two entries.
        l_76.nextStepGroups[1].SetActive(true);

        l_88.nextStepGroups[0].SetActive(true);
        l_88.nextStepGroups[1].SetActive(true);

        l_91.nextStepGroups[0].SetActive(true);
        l_91.nextStepGroups[1].SetActive(true);

        l_94.nextStepGroups[0].SetActive(true);
        l_94.nextStepGroups[1].SetActive(true);

        // 2X gates going back

        _2X_Gate_54.transform.position = _2X_Gate_54_Pos;
        _2X_Gate_57.transform.position = _2X_Gate_57_Pos;
        _2X_Gate_62.transform.position = _2X_Gate_62_Pos;
        _2X_Gate_69.transform.position = _2X_Gate_69_Pos;
        _2X_Gate_79.transform.position = _2X_Gate_79_Pos;
        // setting nonactive

        for (int i = 2; i < l_76.nextStepGroups.Length; i++)
        {
            l_76.nextStepGroups[i].SetActive(false);
        }

        for (int i = 2; i < l_88.nextStepGroups.Length; i++)
        {
            l_88.nextStepGroups[i].SetActive(false);
        }

        for (int i = 2; i < l_91.nextStepGroups.Length; i++)
        {
            l_91.nextStepGroups[i].SetActive(false);
        }

        for (int i = 2; i < l_94.nextStepGroups.Length; i++)
        {
            l_94.nextStepGroups[i].SetActive(false);
        }
    }
    /// <summary>
    /// Overwrites every stored home position with the current one, so calling it again after gates
    /// have moved makes later resets return them to those moved spots.
    /// </summary>
    public void Getting_GatesPosOnStart()
    {
        L_11_Gate_Pos = L_11_Gate.transform.position;
        L_14_Gate_Pos = L_14_Gate.transform.position;
        L_18_Gate_Pos = L_18_Gate.transform.position;
        L_29_Gate_Pos = L_29_Gate.transform.position;
        L_37_Gate_Pos = L_37_Gate.transform.position;
        L_47_Gate_Pos = L_47_Gate.transform.position;
        L_67_Gate_Pos = L_67_Gate.transform.position;


        L_68_Gate_1_Pos = L_68_Gate_1.transform.position;
        L_68_Gate_2_Pos = L_68_Gate_2.transform.position;

        // level 70
        L_70_Gate_1_Pos = L_70_Gate_1.transform.position;
        L_70_Gate_2_Pos = L_70_Gate_2.transform.position;
        L_70_Gate_3_Pos = L_70_Gate_3.transform.position;
        L_70_Gate_4_Pos = L_70_Gate_4.transform.position;

        //l_73
        L_73_Gate_1_Pos = L_73_Gate_1.transform.position;
        L_73_Gate_2_Pos = L_73_Gate_2.transform.position;
        L_73_Gate_3_Pos = L_73_Gate_3.transform.position;



        L_84_Gate_Pos = L_84_Gate.transform.position;
        L_97_Gate_Pos = L_97_Gate.transform.position;

        // The 2X gates are recorded here too and restored by the reset after the first two
        // next-step groups are reopened.
        _2X_Gate_54_Pos = _2X_Gate_54.transform.position;
        _2X_Gate_57_Pos = _2X_Gate_57.transform.position;
        _2X_Gate_62_Pos = _2X_Gate_62.transform.position;
        _2X_Gate_69_Pos = _2X_Gate_69.transform.position;
        _2X_Gate_79_Pos = _2X_Gate_79.transform.position;


    }

}
