using UnityEngine;

/// <summary>
/// Turns its object steadily about the vertical axis while enabled.
/// </summary>
public class AutoRotation : MonoBehaviour
{
    public float rotationSpeed = 45;

    void Update()
    {
        transform.rotation = transform.rotation * Quaternion.Euler(0, rotationSpeed * Time.deltaTime, 0);
    }
}
