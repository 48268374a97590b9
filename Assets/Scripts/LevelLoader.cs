/*
 * Loads a scene by its name through SceneManager, for menu and gameplay buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {

	public void LoadScene(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
