/*
 * Counts smashed street props toward per-level goals. On first contact with the player, a prop
 * adds to the static counter for its tag, shows the new count in countext, unfreezes and pushes
 * its Rigidbody and starts the player's attack animation. It re-arms 2.7 s later. Every instance
 * checks the current level's goals each frame and shows levelcomplete once all three of that
 * level's thresholds are met; one of them may be the car count held in cars.carcount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class obstacles : MonoBehaviour {

   public Vector3 _force;
   bool canSmash;

	 public Text countext;
	  public GameObject levelcomplete;
	  /// <summary>
	  /// The counters are static, so all props in the scene add to one shared tally, and each
	  /// instance's Start resets them to zero.
	  /// </summary>
	  static int barriercount;
	  static int conescount;
	  static int streetlightscount;
	  static int trashcancount;
	  static int treescount;
	  static int phoneboothcount;
	  static int dumpstercount;
	  static int roadsignscount;
	  static int signalscount;
	  static int billboardcount;
	  int levelnumber;
	  public cars cartext;
    // Use this for initialization
    void Start () 
	{
	  canSmash=true;
	  conescount=0;
	  streetlightscount=0;
	  barriercount=0;
	  trashcancount=0;
	  treescount=0;
	  phoneboothcount=0;
	  dumpstercount=0;
	  roadsignscount=0;
	  signalscount=0;
	  billboardcount=0;
	  // The car count comes from the "asd" pref, which GameController.Start sets to 0.
	  cars.carcount=PlayerPrefs.GetInt("asd");
	}
	
	// Update is called once per frame
	void Update () 
	{
	  // Runs on every instance each frame, so levelcomplete can be activated many times;
	  // SetActive(true) on an already active object has no further effect.
	  levelsscenario();
	}
	
	 
    void OnTriggerEnter(Collider col) 
	{
         if (col.gameObject.tag == "Player")
		 {
			  // canSmash belongs to each instance, so one prop scores at most once per 2.7 s cycle
			  // however many trigger events arrive.
			  if(canSmash)
			  {canSmash=false;
			    // A tag that matches none of these scores nothing, but the prop is still pushed
			    // and still starts the attack.
			    if(this.gameObject.tag=="barrier")
				{
				 barriercount++;
				 countext.text="Barrier :" + barriercount.ToString();
				}
                if(this.gameObject.tag=="cones")
				{
				 conescount++;
				 countext.text="Cones :" + conescount.ToString();
				}
                if(this.gameObject.tag=="streetlights")
				{
				 streetlightscount++;
			     countext.text="StrLights :" + streetlightscount.ToString();
				}
                if(this.gameObject.tag=="trash")
				{
				 trashcancount++;
			     countext.text="Trashes :" + trashcancount.ToString();
				}

                if(this.gameObject.tag=="trees")
				{
				 treescount++;
			     countext.text="Trees :" + treescount.ToString();
				}

                if(this.gameObject.tag=="phonebooth")
				{
				 phoneboothcount++;
			     countext.text="Phones:" + phoneboothcount.ToString();
				}
                 
                 if(this.gameObject.tag=="dump")
				{
				 dumpstercount++;
			     countext.text="Dumpster :" + dumpstercount.ToString();
				}
                if(this.gameObject.tag=="roadsigns")
				{
				 roadsignscount++;
			     countext.text="Signs :" + roadsignscount.ToString();
				}
                
                 if(this.gameObject.tag=="signals")
				{
				 signalscount++;
			     countext.text="Signals :" + signalscount.ToString();
				}
               if(this.gameObject.tag=="billboard")
				{
				 billboardcount++;
			     countext.text="Boards :" + billboardcount.ToString();
				}

				 // Turning off isKinematic hands the prop over to physics, so the force actually
				 // moves it.
				 GetComponent<Rigidbody>().isKinematic = false;
				 GetComponent<Rigidbody>().AddForce(_force);
				 col.transform.GetComponent<Animator>().SetBool("attack",true);
				 StartCoroutine(endAttack(col.transform));
			  }
			
           }
        }
         /// <summary>
         /// Clears the attack flag after 2 s; rearm then waits another 0.7 s before this prop can
         /// score again, and both waits use scaled time.
         /// </summary>
         IEnumerator endAttack(Transform player)
		{
			yield return new WaitForSeconds(2);
			player.GetComponent<Animator>().SetBool("attack",false);
			StartCoroutine(rearm());
		}
        IEnumerator rearm()
		{
			yield return new WaitForSeconds(0.7f);
			canSmash=true;
		} 
	/// <summary>
	/// Each level number has three goals that must all be met; for level 1 these are at least 4
	/// cars, 3 barriers and 4 street lights. A LevelNo outside 1 to 15 matches no block, so that
	/// level never completes.
	/// </summary>
	void levelsscenario()
	{
               // level1
     if(PlayerPrefs.GetInt("LevelNo")==1)
	 {
		 if(cars.carcount>=4 && barriercount>=3 && streetlightscount>=4)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
               // level2
       if(PlayerPrefs.GetInt("LevelNo")==2)
	 {
		 if(conescount>=8 && roadsignscount>=4 && billboardcount>=2)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
              // level3
        if(PlayerPrefs.GetInt("LevelNo")==3)
	 {
		 if(roadsignscount >=8 && signalscount>=3 && billboardcount >=1)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }

              // level4
       if(PlayerPrefs.GetInt("LevelNo")==4)
	 {
		 if(trashcancount >=4 && roadsignscount>=10 && phoneboothcount >=2)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }

			// level5
       if(PlayerPrefs.GetInt("LevelNo")==5)
	 {
		 // For example, on level 5, once 3 boards, 5 cars and 1 dumpster are reached, the panel
		 // appears on the next frame.
		 if(billboardcount >=3 && cars.carcount>=5 && dumpstercount>=1)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }

             // level6
       if(PlayerPrefs.GetInt("LevelNo")==6)
	 {
		 if(conescount >=10 && phoneboothcount>=3 && streetlightscount >=4)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }

            // level7
       if(PlayerPrefs.GetInt("LevelNo")==7)
	 {
		 if(roadsignscount>=10 && signalscount >=4 && cars.carcount >=6)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
             // level8
        if(PlayerPrefs.GetInt("LevelNo")==8)
	 {
		 if(phoneboothcount >=6 && conescount >= 12 && barriercount >= 6)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
             // level9
       if(PlayerPrefs.GetInt("LevelNo")==9)
	 {
		 if(cars.carcount >=8 && signalscount>=4 && dumpstercount>=4)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
            // level10
       if(PlayerPrefs.GetInt("LevelNo")==10)
	 {
		 if(trashcancount>=7 && phoneboothcount >=5 && barriercount >=9)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
           // level11
       if(PlayerPrefs.GetInt("LevelNo")==11)
	 {
		 if(conescount >=10 && roadsignscount >=3 && streetlightscount >= 10)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }

           // level12
       if(PlayerPrefs.GetInt("LevelNo")==12)
	 {
		 if(barriercount>=10 && signalscount >=4 && trashcancount >=8)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }

            // level13
        if(PlayerPrefs.GetInt("LevelNo")==13)
	 {
		 if(cars.carcount >=8 && conescount>=14 && roadsignscount >= 10)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
           // level14
        if(PlayerPrefs.GetInt("LevelNo")==14)
	 {
		 if(streetlightscount >=10 && conescount>=16 && dumpstercount >=7)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
           // level15
       if(PlayerPrefs.GetInt("LevelNo")==15)
	 {
		 if(phoneboothcount >=6 && streetlightscount >=8 && cars.carcount>=10)
		   {
				   levelcomplete.SetActive(true);
		   }
	 }
    

	}
}
