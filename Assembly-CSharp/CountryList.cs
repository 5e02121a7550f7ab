/*
 * Shows or hides one popup panel; each public method only sets the panel's active state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CountryList : MonoBehaviour
{
	public GameObject m_PopupPanel;

	public void showCountryList(){
		m_PopupPanel.SetActive(true);
	}

	public void hideCountryList(){
		m_PopupPanel.SetActive(false);
	}
}
