/*
 * Makes a floor hole that drops an unprotected player through the level. When the player enters
 * the trigger, the player is nudged toward the hole and every floor collider becomes a trigger, so
 * nothing solid holds the player up. The drop is recorded in GameManager, a sound plays, and an
 * interstitial ad is shown one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Floor_Hole : MonoBehaviour
{
    #region Variables
    public GameManager gm;
    #endregion

    #region Unity Methods
    void Start()
    {
        // The object must be named exactly "GameManager"; OnTriggerEnter relies on gm being set
        // here.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (!gm.playerCantBeDestroyed)
            {
                // Moves at most 0.05 units toward the hole centre, so a player 1 unit away ends
                // 0.95 away.
                other.gameObject.transform.position = Vector3.MoveTowards(other.transform.position, transform.position, 0.05f);
                gm.playerDropped = true;
                other.GetComponent<SphereCollider>().isTrigger = true;
                gm.playerCurrentPosition = new Vector3(transform.position.x,0.124f, transform.position.z);
                // Each floor must have a BoxCollider or this line throws.
                foreach (GameObject floor in gm.allFloors) { floor.GetComponent<BoxCollider>().isTrigger = true; }
                other.GetComponent<Player>().PlayPlayerDroppingAudioByHole();
                gm.advertismentCount += 1;
                StartCoroutine(ShowInterStitialAd());
                gm.DestroyTNT();
            }
            else if (gm.playerCantBeDestroyed)
            {
                return;
            }
        }
    }
    private IEnumerator ShowInterStitialAd()
    {
        // The one-second delay lets the drop play before the ad appears.
        yield return new WaitForSeconds(1f);
        gm.ShowDefaultInterStitialAds();
        StopCoroutine(ShowInterStitialAd());
    }
    #endregion
}
