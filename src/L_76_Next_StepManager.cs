/*
 * Holds the object groups that Next_StepIncrement_Decrement shows or hides by index.
 */
using UnityEngine;

public class L_76_Next_StepManager : MonoBehaviour
{
    public GameObject[] nextStepGroups;
}
