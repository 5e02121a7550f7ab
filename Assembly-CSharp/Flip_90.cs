/*
 * Moves content between an up and a down pose with animator triggers and swaps which of the two
 * buttons is showing. The state goes into the static m_Fliped, which the tracking handler reads
 * when tracking is lost.
 */
using UnityEngine;

public class Flip_90 : MonoBehaviour
{
    public GameObject button_Up, button_Down;

    public Animator m_Animator;
    /// <summary>
    /// Trigger names are hashed once per instance, so SetTrigger skips a string lookup.
    /// </summary>
    int contentShow = Animator.StringToHash("Flip_Up");
    int contentHide = Animator.StringToHash("Flip_Down");

    public static bool m_Fliped = false;

    public void MoveObjectDown()
    {
        m_Animator.SetTrigger(contentHide);
        button_Down.SetActive(false);
        button_Up.SetActive(true);

        m_Fliped = false;
    }

    public void MoveObjectUp()
    {
        m_Animator.SetTrigger(contentShow);
        button_Up.SetActive(false);
        button_Down.SetActive(true);

        m_Fliped = true;
        Debug.Log("***************** Check button hit: " + m_Fliped + " : " + contentShow + " : " + button_Up.activeSelf + " : " + button_Down.activeSelf + " : " + m_Animator);
    }
}
