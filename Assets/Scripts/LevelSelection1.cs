/*
 * Runs the level-select menu. On start it reads the unlocked level count from PlayerPrefs, hides
 * the lock and shows the unlocked marker on that many level buttons. A click on an unlocked level
 * stores its number as LevelNo, shows an interstitial and loads Gameplay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection1 : MonoBehaviour
{
	   int lastno;
		public GameObject Levels;
		public LevelLoader loadings;
		
	void Start()
	{
			int unlockedLevels=PlayerPrefs.GetInt("UnlockLevels");
			lastno=unlockedLevels;         
			
			// A first run reads 0, which is stored as 1 so level 1 is always open, while lastno
			// keeps the 0 it read.
			if(unlockedLevels==0)
			{
				PlayerPrefs.SetInt("UnlockLevels",1);
				unlockedLevels=1;
			}
		for(int i=0;i<unlockedLevels;i++)
		{
			Levels.transform.GetChild(i).GetChild(1).gameObject.SetActive(false);
			Levels.transform.GetChild(i).GetChild(2).gameObject.SetActive(true);
		}
		
	}
	public void OnCpClick()
     {
		 SoundManager.Instance.ButtonSound();
		 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sampleapp");  
     }
	public  void MoreGames(string url)
     {
		 Application.OpenURL(url);  
     }
	public void OnLevelSelect(int no)
    {     
			// no is 1-based, so level 3 checks child 2's Lock (its child 1); a click on a level
			// whose lock is still active does nothing.
			if(!Levels.transform.GetChild(no-1).GetChild(1).gameObject.activeInHierarchy)
		  {
				SoundManager.Instance.ButtonSound();
				if(lastno!=0)
				{
					 lastno--;
				}
				 lastno=no;
				OnPlay();
			}	
		 
    }
     public void OnPlay()
     {
		 if(lastno!=0)
         {
				PlayerPrefs.SetInt("LevelNo",lastno);
			    AdsManager.Instance.showInterstatial();
				loadings.LoadScene("Gameplay");  
		 }
		 
     }
       
      public void OnBack()
     {
		  SoundManager.Instance.ButtonSound();
		  loadings.LoadScene("MainMenu");
	 }
	public void OnMoreApps()
    {
     Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
		
	}
}
