using UnityEngine;
using System.Collections;

/// <summary>
/// Shakes a given transform as a coroutine. It stores the start position and rotation, then each
/// frame offsets both by random amounts scaled by an intensity. The intensity starts at 0.03 and
/// falls by 0.00015 per frame, which gives about 200 frames. The fields are static, so shakes
/// running at once share them.
/// </summary>
public class CameraShake : MonoBehaviour
{
    static Vector3 originPosition;
    static Quaternion originRotation;
    static float shakeDecay = 0.00015f;
    static float shakeIntensity;

    //Shake
    public IEnumerator Shake(Transform t)
    {
        originPosition = t.position;
        originRotation = t.rotation;

        shakeIntensity = 0.03f;

        while (shakeIntensity > 0)
        {
            t.position = originPosition + Random.insideUnitSphere * shakeIntensity;
            t.rotation = new Quaternion(
            originRotation.x + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f,
            originRotation.y + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f,
            originRotation.z + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f,
            originRotation.w + Random.Range(-shakeIntensity, shakeIntensity) * 0.2f);

            shakeIntensity -= shakeDecay;
            // Yielding any value waits one frame.
            yield return false;
        }

    }


}
