using UnityEngine;

/// <summary>
/// Empty behaviour; Start and Update hold no logic.
/// </summary>
public class LearnVibration : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
