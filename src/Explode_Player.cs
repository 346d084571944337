/*
 * Destroys the ball on touch unless GameManager's playerCantBeDestroyed is set. On entry by an
 * object tagged Player it stores the ball's position, hides it and slows time. It then spawns an
 * explosion half a unit above the ball with a random yaw, shakes the camera, vibrates, calls
 * DestroyTNT and increments advertismentCount. PlayerReactivate waits 0.2 s, requests an
 * interstitial ad, puts the ball back at y −0.2 and re-enables it.
 */
using UnityEngine;
using System.Collections;

public class Explode_Player : MonoBehaviour
{
    public GameObject player_Explosion;

    private GameManager gm;
    private GameObject tempPlayerHolder;
    // Use this for initialization
    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag ("Player"))
        {
            if (!gm.playerCantBeDestroyed)
            {
                gm.playerCurrentPosition = other.transform.position;

                tempPlayerHolder = other.gameObject;

                // The coroutine runs on this component, not on the ball, so disabling the ball
                // below does not stop it. It must start after tempPlayerHolder is set.
                StartCoroutine(PlayerReactivate());

                gm.MakeTimeScaleSlowForSpecificTime(0.3f,2);

                other.GetComponent<SphereCollider>().isTrigger = true;
                other.gameObject.SetActive(false);

                gm.playerDropped = true;

                Vector3 explosionPosition = new Vector3(other.transform.position.x, other.transform.position.y + 0.5f, other.transform.position.z);
                Instantiate(player_Explosion, explosionPosition, Quaternion.Euler(0, Random.Range(0, 180), 0));

                gm.ShakeCamera();

                gm.VibrateOnCollisionToWall();

                gm.DestroyTNT();

                gm.advertismentCount++;
            }
            else if(gm.playerCantBeDestroyed)
            {
                return;
            }
        }
    }

    IEnumerator PlayerReactivate()
    {
        yield return new WaitForSeconds(0.2f);

        gm.ShowDefaultInterStitialAds();

        tempPlayerHolder.transform.position = new Vector3(tempPlayerHolder.transform.position.x, -0.2f, tempPlayerHolder.transform.position.z);
        tempPlayerHolder.SetActive(true);
        // Cleared so the reference is not kept after the ball is back.
        tempPlayerHolder = null;
        StopCoroutine(PlayerReactivate());
    }
}
