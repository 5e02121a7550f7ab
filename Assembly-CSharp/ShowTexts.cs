/*
 * Shows one of six info text objects at a time: each public method turns its own text on and the
 * other five off, so the last method called decides which one is visible. Every field is
 * null-checked, so any of them may be left unassigned.
 */
using UnityEngine;
using Vuforia;

public class ShowTexts : MonoBehaviour
{
    /// <summary>
    /// All six methods use the same six fields, so adding a text means adding it to every method to
    /// keep only one visible.
    /// </summary>
    public GameObject infoText_Wheel;
    public GameObject infoText_OnBoard;
    public GameObject infoText_BodWork;
    public GameObject infoText_Battery;
    public GameObject infoText_CarSet;
    public GameObject infoText_Interior;


    /// <summary>
    /// If infoText_Wheel is unassigned, this only hides the others and leaves no text visible.
    /// </summary>
    public void Show_Text_Wheel()
    {
        if (infoText_Wheel != null)
        {
            infoText_Wheel.SetActive(true);
        }
        if (infoText_OnBoard != null)
        {
            infoText_OnBoard.SetActive(false);
        }
        if (infoText_BodWork != null)
        {
            infoText_BodWork.SetActive(false);
        }
        if (infoText_Battery != null)
        {
            infoText_Battery.SetActive(false);
        }
        if (infoText_CarSet != null)
        {
            infoText_CarSet.SetActive(false);
        }
        if (infoText_Interior != null)
        {
            infoText_Interior.SetActive(false);
        }
    }
    /// <summary>
    /// Calling this again while the OnBoard text is showing leaves the same state.
    /// </summary>
    public void Show_Text_OnBoard()
    {
        if (infoText_Wheel != null)
        {
            infoText_Wheel.SetActive(false);
        }
        if (infoText_OnBoard != null)
        {
            infoText_OnBoard.SetActive(true);
        }
        if (infoText_BodWork != null)
        {
            infoText_BodWork.SetActive(false);
        }
        if (infoText_Battery != null)
        {
            infoText_Battery.SetActive(false);
        }
        if (infoText_CarSet != null)
        {
            infoText_CarSet.SetActive(false);
        }
        if (infoText_Interior != null)
        {
            infoText_Interior.SetActive(false);
        }
    }
    /// <summary>
    /// Turns on only the BodWork text; the other five are turned off even if they were already
    /// hidden.
    /// </summary>
    public void Show_Text_BodWork()
    {
        if (infoText_Wheel != null)
        {
            infoText_Wheel.SetActive(false);
        }
        if (infoText_OnBoard != null)
        {
            infoText_OnBoard.SetActive(false);
        }
        if (infoText_BodWork != null)
        {
            infoText_BodWork.SetActive(true);
        }
        if (infoText_Battery != null)
        {
            infoText_Battery.SetActive(false);
        }
        if (infoText_CarSet != null)
        {
            infoText_CarSet.SetActive(false);
        }
        if (infoText_Interior != null)
        {
            infoText_Interior.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern, turning on only the Battery text.
    /// </summary>
    public void Show_Text_Battery()
    {
        if (infoText_Wheel != null)
        {
            infoText_Wheel.SetActive(false);
        }
        if (infoText_OnBoard != null)
        {
            infoText_OnBoard.SetActive(false);
        }
        if (infoText_BodWork != null)
        {
            infoText_BodWork.SetActive(false);
        }
        if (infoText_Battery != null)
        {
            infoText_Battery.SetActive(true);
        }
        if (infoText_CarSet != null)
        {
            infoText_CarSet.SetActive(false);
        }
        if (infoText_Interior != null)
        {
            infoText_Interior.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern, turning on only the CarSet text.
    /// </summary>
    public void Show_Text_CarSet()
    {
        if (infoText_Wheel != null)
        {
            infoText_Wheel.SetActive(false);
        }
        if (infoText_OnBoard != null)
        {
            infoText_OnBoard.SetActive(false);
        }
        if (infoText_BodWork != null)
        {
            infoText_BodWork.SetActive(false);
        }
        if (infoText_Battery != null)
        {
            infoText_Battery.SetActive(false);
        }
        if (infoText_CarSet != null)
        {
            infoText_CarSet.SetActive(true);
        }
        if (infoText_Interior != null)
        {
            infoText_Interior.SetActive(false);
        }
    }
    /// <summary>
    /// Same pattern, turning on only the Interior text.
    /// </summary>
    public void Show_Text_Interior()
    {
        if (infoText_Wheel != null)
        {
            infoText_Wheel.SetActive(false);
        }
        if (infoText_OnBoard != null)
        {
            infoText_OnBoard.SetActive(false);
        }
        if (infoText_BodWork != null)
        {
            infoText_BodWork.SetActive(false);
        }
        if (infoText_Battery != null)
        {
            infoText_Battery.SetActive(false);
        }
        if (infoText_CarSet != null)
        {
            infoText_CarSet.SetActive(false);
        }
        if (infoText_Interior != null)
        {
            infoText_Interior.SetActive(true);
        }
    }



}
