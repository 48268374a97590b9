/*
 * Plays a two-stage scene: it sets the Animator's 'personattack' flag and switches to the second
 * camera. After two seconds it clears the flag, detaches this object from its parent, hands its
 * Rigidbody to physics and restores the main camera. After two more seconds it deactivates this
 * object.
 */
using UnityEngine;
using System.Collections;

public class deathpersonoff : MonoBehaviour {

    public GameObject  player;
    public GameObject maincamera1;
    public GameObject secondcamera;
	// Use this for initialization
	void Start () {

        player.transform.GetComponent<Animator>().SetBool("personattack", true);
        secondcamera.SetActive(true);
        maincamera1.SetActive(false);
        StartCoroutine(dropBody());
        

	}
    IEnumerator dropBody()
    {
        yield return new WaitForSeconds(2f);
        player.transform.GetComponent<Animator>().SetBool("personattack", false);
        transform.SetParent(null);
        GetComponent<Rigidbody>().isKinematic=false;
        secondcamera.SetActive(false);
        maincamera1.SetActive(true);
        StartCoroutine(removeBody());
    }
    IEnumerator removeBody()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
	
}
