/*
 * When an object tagged Player enters this zone, it plays this object's sound. After 2 +
 * waitTimeForBullet seconds it slows time through GameManager and makes the linked
 * DangerZone_Bullet_Shooter fire. Start overwrites that shooter's condition with this one and
 * finds the object named GameManager. Leaving the zone stops the sound but not the pending shot.
 */
using UnityEngine;
using System.Collections;

public class Danger_Zone_To_Trigger_Bullet : MonoBehaviour
{
    public GameObject DangerZone_BulletShooter;

    public int condition;
    public float waitTimeForBullet = 1;
    public string hint = "x_1_-x_2_z_3_-z_4";
    private GameManager gm;
    // Use this for initialization
    void Start()
    {
        DangerZone_BulletShooter.GetComponent<DangerZone_Bullet_Shooter>().condition = condition;
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Play();
            // Each entry starts a new coroutine, so entering twice before the first ends fires
            // twice.
            StartCoroutine("StartBulletSlowTimeAndStopAudio");
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            GetComponent<AudioSource>().Stop();
        }
    }

    IEnumerator StartBulletSlowTimeAndStopAudio()
    {
        yield return new WaitForSeconds(2 + waitTimeForBullet);
        gm.MakeTimeScaleSlowForSpecificTime(0.2f, 3);
        DangerZone_BulletShooter.GetComponent<DangerZone_Bullet_Shooter>().FireNow();
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().Stop();
        StopCoroutine("StartBulletSlowTimeAndStopAudio");
    }
}
