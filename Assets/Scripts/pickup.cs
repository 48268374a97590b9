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
                checkcount = false;
                Obj.transform.GetComponent<Animator>().SetBool("attack", true);
                if (gameObject.tag == "car")
                {
                    Instantiate(smoke, new Vector3(transform.position.x, transform.position.y + 1, transform.position.z), transform.rotation);
                    smoke.SetActive(true);
                }
                else
                {
                    SoundManager.Instance.hitingsound();
                }
                pickup.Bonus += Value;
                StartCoroutine(wait1(Obj.transform));
            }
        }
    }
    IEnumerator wait1(Transform Obj)
    {
        yield return new WaitForSeconds(1);
        Obj.transform.GetComponent<Animator>().SetBool("attack", false);
        StartCoroutine(wait2());
    }
    IEnumerator wait2()
    {
        yield return new WaitForSeconds(2);
        blast = false;
    }
}
