/*
 * Two button handlers: one passes pageToOpen to InAppBrowser.OpenURL with pageTitle set as the
 * title and displayURLAsPageTitle turned off; the other calls InAppBrowser.ClearCache.
 */
using UnityEngine;

public class BrowserOpener : MonoBehaviour
{
    public string pageToOpen;
    public string pageTitle;

    public void OnButtonClicked()
    {
        var displayOptions = new InAppBrowser.DisplayOptions();
        displayOptions.displayURLAsPageTitle = false;
        displayOptions.pageTitle = pageTitle;
        InAppBrowser.OpenURL(pageToOpen, displayOptions);
    }

    public void OnClearCacheClicked()
    {
        InAppBrowser.ClearCache();
    }
}
