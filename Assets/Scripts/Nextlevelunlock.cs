using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Nextlevelunlock : MonoBehaviour {
    int levelnumber; int CurrLevel;
      void Start()
     {
       int levelno=PlayerPrefs.GetInt("LevelNo");
              
       int unlockabvel=PlayerPrefs.GetInt("UnlockLevels");
       if(levelno==unlockabvel && levelno!=15)
	   { 
				  PlayerPrefs.SetInt("UnlockLevels",unlockabvel+1);
	   }
	}
     void Update()
    {
       
         
        }
 
     }
