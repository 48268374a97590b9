/*
 * On start, unlocks one more level when the player is on the highest unlocked one, up to 15; for
 * example, level 3 with 3 unlocked stores 4.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Nextlevelunlock : MonoBehaviour {
    int levelnumber; int CurrLevel;
      void Start()
     {
       int levelno=PlayerPrefs.GetInt("LevelNo");
              
       int unlockedLevels=PlayerPrefs.GetInt("UnlockLevels");
       if(levelno==unlockedLevels && levelno!=15)
	   { 
				  PlayerPrefs.SetInt("UnlockLevels",unlockedLevels+1);
	   }
	}
     void Update()
    {
       
         
        }
 
     }
