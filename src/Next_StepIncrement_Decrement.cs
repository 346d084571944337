/*
 * When the player enters, activates or deactivates one group from the L_76_Next_StepManager on
 * nextStepsHere by index. If nextActivator is true it shows group activate, and if it is false it
 * hides group deactivate. Setting nothingToDo turns the trigger off. The index in use must be
 * within nextStepGroups.
 */
using UnityEngine;

public class Next_StepIncrement_Decrement : MonoBehaviour
{
    public GameObject nextStepsHere;
    private L_76_Next_StepManager nextStepManager;
    public bool nextActivator = true;
    public bool nothingToDo = false;
    public int activate, deactivate;
    // Start is called before the first frame update
    void Start()
    {
        nextStepManager = nextStepsHere.GetComponent<L_76_Next_StepManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (!nothingToDo)
            {
                if (nextActivator)
                {
                    nextStepManager.nextStepGroups[activate].SetActive(true);
                }
                if (!nextActivator)
                {
                    nextStepManager.nextStepGroups[deactivate].SetActive(false);
                }
            }
            else { return; }
        }
    }
}
