/*
 * Drives the gameplay screen's dialogs and flow. Start restores normal time, reads the level,
 * shows the instruction dialog and starts music if the sound pref allows it. Ok then closes that
 * dialog, starts the timer, shows the joystick and plays a timed run of screams. Pause and resume
 * toggle the pause dialog and set Time.timeScale to 0 or 1, and each scene change first sets
 * timeScale back to 1 so the next scene doesn't load frozen. Level progress lives in the "LevelNo"
 * PlayerPrefs key, which OnNext advances.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{     int levelnumber; int CurrLevel;
		public GameObject loading;public GameObject pausedlg;public GameObject instructiondlg;public GameObject joystick;public Animator _Animator;public TimeCounter time;
	public GameObject maincamera,uppercammera;
	  public LevelLoader loadings;
    void Start()
    {Time.timeScale=1;
     levelnumber=PlayerPrefs.GetInt("LevelNo");
		 // Clears the "asd" pref to 0; obstacles.Start copies that pref into cars.carcount.
		 PlayerPrefs.SetInt("asd",0);
	   instructiondlg.SetActive(true);
     setGamePlaySound();
    }
    /// <summary>
    /// Alternates male and female screams after waits of 0.5, 0.5, 1, 1, 2 and 1 s, about 6 s in
    /// all; WaitForSeconds uses scaled time, so pausing stretches the sequence.
    /// </summary>
    IEnumerator startScreaming()
    {
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.maleScreamingvoice();
        yield return new WaitForSeconds(0.5f);
        SoundManager.Instance.femaleScreamingvoice();
        yield return new WaitForSeconds(1f);
        SoundManager.Instance.maleScreamingvoice();
        yield return new WaitForSeconds(1f);
        SoundManager.Instance.femaleScreamingvoice();
        yield return new WaitForSeconds(2f);
        SoundManager.Instance.maleScreamingvoice();
        yield return new WaitForSeconds(1f);
        SoundManager.Instance.femaleScreamingvoice();
    }
    void Update()
    {
       
         
        }

    
    public void setGamePlaySound()
    {
        // Sound defaults to on, because a missing "sound" key reads as 1.
        if (PlayerPrefs.GetInt("sound", 1) == 1)
        {
            SoundManager.Instance.StartSecondGamePlaySound();
        }
        else
        {
            SoundManager.Instance.StopSecondGamePlaySound();
        }
        
    }
    public void OnMenu()
    {Time.timeScale=1;    
     SoundManager.Instance.ButtonSound();
     SoundManager.Instance.StopSecondGamePlaySound();
				   AdsManager.Instance.showInterstatial();
	   loadings.LoadScene("MainMenu");
    }
     public void OnRestart()
    {
       Time.timeScale=1;
			 SoundManager.Instance.ButtonSound();
			 AdsManager.Instance.showInterstatial();
     loadings.LoadScene("Gameplay");
    }
	 public void OnRestart1()
    {
       Time.timeScale=1;
			 SoundManager.Instance.ButtonSound();
     loadings.LoadScene("Gameplay");
    }
	 public void Ok()
    {
			SoundManager.Instance.ButtonSound();
			time.StartTime();
			instructiondlg.SetActive(false);
			joystick.GetComponent<Image>().enabled=true;
			joystick.transform.GetChild(0).GetComponent<Image>().enabled=true;
			StartCoroutine(startScreaming());
     
    }
    public void OnPause()
    {SoundManager.Instance.ButtonSound();
     pausedlg.SetActive(true);
     Time.timeScale=0;
    }
    public void OnResume()
    {SoundManager.Instance.ButtonSound();
    pausedlg.SetActive(false);
     Time.timeScale=1;
    }
	 public void forward()
    {
			          _Animator.SetFloat("walk",1);	
	      
    }
   public void backward()
    {
	      
          _Animator.SetFloat("walk",-1);	
    }
	public void OnNext()
    {SoundManager.Instance.ButtonSound();
     Time.timeScale=1;
     int levelNo=PlayerPrefs.GetInt("LevelNo");
     // Levels run from 1 to 15 and wrap around: from level 7 the next is 8, and from 15 it goes
     // back to 1.
     if(levelNo<15)
     {PlayerPrefs.SetInt("LevelNo",levelNo+1);}
     else{PlayerPrefs.SetInt("LevelNo",1);}
     
     loadings.LoadScene("Gameplay");
    }
  public void changecamera()
    {
		// Switches between the two cameras; if neither is active, nothing changes and no click
		// sound plays.
		if(maincamera.activeSelf)
		{
					SoundManager.Instance.ButtonSound();
					maincamera.SetActive(false);
					uppercammera.SetActive(true);
		}	
		else if(uppercammera.activeSelf)
		{
					SoundManager.Instance.ButtonSound();
					maincamera.SetActive(true);
					uppercammera.SetActive(false);
		}		
	}	
}
