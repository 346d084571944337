/*
 * Each time the object is enabled, plays the named clip on its Animation component: forward, or
 * backward from the end when reverse is set. An empty name plays nothing.
 */
using UnityEngine;

public class AnimationToBeCalledOnStart : MonoBehaviour
{
    public string animationName;
    public bool reverse;
    void OnEnable()
    {
        if (!reverse && animationName.Length != 0)
        {
            GetComponent<Animation>()[animationName].speed = 1;
            GetComponent<Animation>().Play(animationName);
        }

        if (reverse && animationName.Length != 0)
        {
            GetComponent<Animation>()[animationName].speed = -1;                                       
            // Backward play starts from the clip's end. Left at zero, the clip would already be at
            // its start and would have nothing to play.
            GetComponent<Animation>()[animationName].time = GetComponent<Animation>()[animationName].length;
            GetComponent<Animation>().Play(animationName);
        }
    }
}
