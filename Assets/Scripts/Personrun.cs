/*
 * Makes a person walking a spline react to the player. Within 15 units it runs at speed 5, and
 * farther away it walks at speed 2. On its first touch with the player, it starts the player's
 * attack animation, shows the ragdoll, plays a death voice chosen by sex and hides itself after
 * 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SWS;
public class Personrun : MonoBehaviour
{
	public GameObject player;
	private Animator _Animator;
	/// <summary>
	/// Guards the trigger, so another contact in the 0.2 s before hiding does nothing.
	/// </summary>
	private bool _alive = true;
    public GameObject ragdoll;
	public int sex;

    void Start () {
		_Animator=gameObject.GetComponent<Animator>();
	
	}
	
	void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && _alive)
        {_alive = false;
         player.transform.GetComponent<Animator>().SetBool("attack", true);
         ragdoll.SetActive(true);
         // A sex value of 0 picks the female voice; any other value picks the male one.
         if (sex == 0)
         {
             SoundManager.Instance.deathvoiceFemale();
                }
                else
                {
                    SoundManager.Instance.deathvoice();
                }
                StartCoroutine(vanish());
         }
    }
        void Update ()
    {
       if(player)
		{
			 float distance=Vector3.Distance(player.transform.position,this.transform.position);
			// At a distance of exactly 15, neither branch runs, so the previous speed and
			// animation stay.
			if(distance<15f)
			  {
			      GetComponent<splineMove>().speed=5;
                _Animator.SetBool("walk",false);
                _Animator.SetBool("run",true);
              }
            else if(distance>15)
			{
                    GetComponent<splineMove>().speed=2;
                 _Animator.SetBool("run",false);
                _Animator.SetBool("walk",true);
				
			}
			
		}
       
    }
	 IEnumerator vanish()
     {  
        yield return new WaitForSeconds(0.2f);
        player.transform.GetComponent<Animator>().SetBool("attack", false);
        this.gameObject.SetActive(false);
    }
}
