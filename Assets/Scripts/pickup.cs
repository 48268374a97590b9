/*
 * Makes a prop react to the player. On trigger contact, it unfreezes and pushes its Rigidbody,
 * reports its tag once to CountSelection and starts the player's attack animation. It spawns smoke
 * for cars or plays a hit sound for anything else, adds Value to the shared static Bonus, and
 * re-arms after 3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pickup : MonoBehaviour
{

    public bool blast = false;
    public Vector3 _force = new Vector3(20, 100, 30);
    public static int Bonus = 0;
    public int Value;
    bool flag = false;
    public GameObject smoke;
    CountSelection _Countselection;
    public bool checkcount=true;
    // Use this for initialization
    void Start()
    {
        // Bonus is static, so each pickup's Start zeroes the shared total when the scene starts.
        Bonus = 0;
        _Countselection = FindObjectOfType<CountSelection>();

    }
    void OnTriggerEnter(Collider Obj)
    {
        if (Obj.gameObject.tag == "Player")
        {
            if (!blast)
            {
                blast = true;
                GetComponent<Rigidbody>().isKinematic = false;
                GetComponent<Rigidbody>().AddForce(_force);
                if(checkcount)
                {
                    _Countselection.setCount(this.gameObject.tag);
                }
                // This flag is cleared after the first hit, so CountSelection counts this object
                // once, while later hits still add to Bonus.
                checkcount = false;
                Obj.transform.GetComponent<Animator>().SetBool("attack", true);
                if (gameObject.tag == "car")
                {
                    // The smoke appears one unit above the car.
                    Instantiate(smoke, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), transform.rotation);
                    smoke.SetActive(true);
                }
                else
                {
                    SoundManager.Instance.hitingsound();
                }
                pickup.Bonus += Value;
                StartCoroutine(endAttack(Obj.transform));
            }
        }
    }
    IEnumerator endAttack(Transform player)
    {
        yield return new WaitForSeconds(1);
        player.GetComponent<Animator>().SetBool("attack", false);
        StartCoroutine(rearm());
    }
    IEnumerator rearm()
    {
        yield return new WaitForSeconds(2);
        blast = false;
    }
}
