// Stand-in for the in-app browser plug-in (InAppBrowser, InAppBrowserBridge): instead of opening a
// native web view it prints what it would open or run; the player hands it messages from the page.
// Not the plug-in's code; written from the callers.
using UnityEngine;
using UnityEngine.Events;

public static class InAppBrowser
{
    public class DisplayOptions
    {
        public bool displayURLAsPageTitle = true;
        public string pageTitle;
    }

    public static void OpenURL(string URL, DisplayOptions displayOptions) =>
        Engine.Output("Browser: open " + URL + (displayOptions.displayURLAsPageTitle ? "" : " titled \"" + displayOptions.pageTitle + "\""));

    public static void ClearCache() => Engine.Output("Browser: cache cleared");

    public static void ExecuteJS(string JSCommand) => Engine.Output("Browser: run JS " + JSCommand);
}

/// <summary>Receives the page's messages and hands them to the listeners of onJSCallback.</summary>
public class InAppBrowserBridge : MonoBehaviour
{
    public class BrowserJSCallback : UnityEvent<string> { }

    public BrowserJSCallback onJSCallback = new BrowserJSCallback();
}
