/*
 * Subscribes to the onJSCallback event of the first InAppBrowserBridge found in the scene; on a
 * message exactly equal to "ping", it logs and passes javaScriptCode to InAppBrowser.ExecuteJS.
 */
using UnityEngine;

public class JSExecute : MonoBehaviour
{


    public string javaScriptCode = @"alert('pong!')";

    void Start()
    {
        InAppBrowserBridge inAppBrowserBridge;
        inAppBrowserBridge = FindObjectOfType<InAppBrowserBridge>();
        inAppBrowserBridge.onJSCallback.AddListener(OnMessageFromJS);
    }

    //Javascript Callback to do actions
    void OnMessageFromJS(string jsMessage)
    {
        if (jsMessage.Equals("ping"))
        {
            Debug.Log("Ping message received!");
            InAppBrowser.ExecuteJS(javaScriptCode);
        }
    }
}
