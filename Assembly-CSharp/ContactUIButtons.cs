/*
 * Button handlers for the contact screen: show and hide pairs toggle the canvas and numbers
 * objects with SetActive, and each call method hands a tel: URI to Application.OpenURL so the
 * platform's dialer opens.
 */
using UnityEngine;

public class ContactUIButtons : MonoBehaviour
{

    /// <summary>
    /// Both references must be assigned in the Inspector; a null one makes its show and hide
    /// methods throw.
    /// </summary>
    public GameObject canvas;
    public GameObject numbers; 

    public void HideEmail() {
        canvas.SetActive(false);
    }

    public void ShowEmail() {
        canvas.SetActive(true);
    }

    public void ShowNumbers() {
        numbers.SetActive(true);
    }

    public void HideNumbers() {
        numbers.SetActive(false);
    }

    public void call_HQ() {
        Application.OpenURL("tel://+440000000001");
    }

    public void call_Tech() {
        Application.OpenURL("tel://+440000000001");
    }

    public void call_Total() {
        Application.OpenURL("tel://+440000000002");
    }

    public void call_garreMex() {
        Application.OpenURL("tel://+440000000003");
    }

    public void call_Cambridge() {
        Application.OpenURL("tel://+440000000001");
    }

    public void call_AAC() {
        Application.OpenURL("tel://+440000000004");
    }

    public void call_Sysara() {
        Application.OpenURL("tel://+340000000005");
    }
}
