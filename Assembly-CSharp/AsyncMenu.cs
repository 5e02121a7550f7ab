/*
 * On Start, begins an asynchronous load of the "Menu" scene, which replaces the current scene when
 * done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AsyncMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadYourAsyncScene());
    }

    IEnumerator LoadYourAsyncScene()
    {
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Menu");

        // Yields once per frame until the load reports finished.
        while(!asyncLoad.isDone)
        {
            yield return null;
        }
    }
}
