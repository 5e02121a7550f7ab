/*
 * Shows a pop-up made from the MessageBox resource prefab and puts the title and body into its
 * first two Text children. The child button is shown only when the box is dismissable. Pressing it
 * calls MessageBoxButton, which runs any stored dismiss action and then destroys the box.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    private delegate void DelegateMessageBoxButtonAction();

    private Text[] textComponents;
    private DelegateMessageBoxButtonAction m_DelegateMessageBoxAction;

    public static void DisplayMessageBox(string title, string body, bool dismissable, Action dismissAction)
    {
        GameObject prefab =
            (GameObject) Resources.Load("MessageBox");
        // When the prefab can't be loaded, nothing is shown and no error is raised.
        if (prefab)
        {
            MessageBox tempMessageBox = Instantiate(prefab.GetComponent<MessageBox>());
            tempMessageBox.Setup(title, body, dismissable, dismissAction);
        }
    }

    public void MessageBoxButton()
    {
        m_DelegateMessageBoxAction?.Invoke();
        Destroy(gameObject);
    }

    private void Setup(string title, string body, bool dismissable = true, Action dismissAction = null)
    {
        textComponents = GetComponentsInChildren<Text>();
        // With fewer than two Text children, the prefab's text is left unchanged.
        if (textComponents.Length >= 2)
        {
            textComponents[0].text = title;
            textComponents[1].text = body;
        }

        // Without an action, the button press only destroys the box.
        if (dismissAction != null)
        {
            m_DelegateMessageBoxAction = new DelegateMessageBoxButtonAction(dismissAction.Invoke);
        }

        Button tempButton = GetComponentInChildren<Button>();
        if (tempButton != null) tempButton.gameObject.SetActive(dismissable);
    }
}
