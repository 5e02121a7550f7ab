using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Shows the splash scene for a fixed delay, then loads BlankScene.
/// </summary>
public class SplashDelay : MonoBehaviour

{
    // Use this for initialization
    void Start()
    {
        StartCoroutine(ChangeScene());
    }

    IEnumerator ChangeScene()
    {
       
        // The splash stays on screen for 8 seconds before loading starts.
        yield return new WaitForSeconds(8f);
        // The scene name must match an entry in the build settings, or loading fails.
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("BlankScene");
        // While the asynchronous operation to load the new scene is not yet complete, continue waiting until it's done.
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
