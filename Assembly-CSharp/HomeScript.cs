/*
 * Loads the Menu or ARSceneLoad scene by name, replacing the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeScript : MonoBehaviour {

	public void LoadMenuScene()
	{
		SceneManager.LoadScene("Menu");
	}

	public void LoadARScene()
	{
		SceneManager.LoadScene("ARSceneLoad");
	}
}
