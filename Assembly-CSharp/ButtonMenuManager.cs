/*
 * Drives the main menu through UI button callbacks. Some methods switch to another scene by name,
 * and others hand a web address to the operating system. One pair of methods turns the six menu
 * buttons' interactability on or off together, and another pair does the same while showing or
 * hiding the popup panel. The info methods keep one of five info panels visible at a time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ButtonMenuManager : MonoBehaviour
{
	// Application variables 
	public GameObject PopupPanel;
	/// <summary>
	/// Comp_1Info to Comp_4Info and ARInfo form one group: each panel-show method activates one of
	/// them and deactivates the other four.
	/// </summary>
	public GameObject Comp_1Info;
	public GameObject Comp_2Info;
	public GameObject Comp_3Info;
	public GameObject Comp_4Info;
	public GameObject ARInfo;
	/// <summary>
	/// The six button fields are read through their Button component; only button_Quiz is checked
	/// for null before use.
	/// </summary>
	public GameObject button_AR;
	public GameObject button_About;
	public GameObject button_Presentation;
	public GameObject button_Meet_The_Team;
	public GameObject button_News_Letter;
	public GameObject button_Quiz;

	// Open Augmented reality scene 
	public void LoadARScene()
	{
		// LoadScene in its default single mode unloads the current scene before showing this one,
		// and the name must match a scene in the build settings.
		SceneManager.LoadScene("ARSceneLoad");
	}

	// Open Meet the team scene 
	public void LoadMeetTheTeamScene()
	{
		SceneManager.LoadScene("LoadMeetTheTeam");
	}
	#region
	// Open company websites and documents
	public void Load_Raltezo()
	{
		// Application.OpenURL passes the address to the operating system, which opens it in its
		// default handler, usually the browser.
		Application.OpenURL("http://www.raltezo.example");
	}

	public void Load_garremex()
	{
		Application.OpenURL("http://www.garremex.example");
	}

	public void Load_Bralavex()
	{
		Application.OpenURL("http://www.bralavex.example");
	}

	public void Load_Sysara()
	{
		Application.OpenURL("http://sysara.example");
	}

	public void Load_PowerPoint()
	{
		// This address points to a PDF document rather than a web page, so the system picks its
		// handler for that file type.
		Application.OpenURL("http://www.jalrovio.example/Raltezo/Raltezo-Triggers-1.pdf");
	}

	public void Load_News_Letter_Alerts()
	{
		Application.OpenURL("http://www.raltezo.example/media-centre/email-alerts/");
	}

	public void Load_Quiz()
	{
		// Like the other scene methods, this loads synchronously, so the current scene freezes
		// until the load is done.
		SceneManager.LoadScene("LoadQuiz");
	}

	public void Load_Contact()
	{
		SceneManager.LoadScene("LoadContact");
	}
	#endregion

	/// <summary>
	/// Sets all six menu buttons interactable again; DeactivateForVideo does the reverse, and
	/// nothing stops either being called twice in a row.
	/// </summary>
	public void ActivateForVideo()
	{
		Button tempButton_AR =  button_AR.GetComponent<Button>();
		Button tempButton_About = button_About.GetComponent<Button>();
		Button tempButton_Presentation = button_Presentation.GetComponent<Button>();
		Button tempButton_Meet_The_Team = button_Meet_The_Team.GetComponent<Button>();
		Button tempButton_News_Letter = button_News_Letter.GetComponent<Button>();
		// If button_Quiz is unassigned, the News Letter Button is used, so that button is just set
		// twice to the same value. For example, with button_Quiz null, only five distinct buttons
		// change.
		Button tempButton_Quiz = button_Quiz != null ? button_Quiz.GetComponent<Button>() : button_News_Letter.GetComponent<Button>();

		tempButton_AR.interactable = true;
		tempButton_About.interactable = true;
		tempButton_Presentation.interactable = true;
		tempButton_Meet_The_Team.interactable = true;
		tempButton_News_Letter.interactable = true;
		tempButton_Quiz.interactable = true;
	}

	public void DeactivateForVideo()
	{
		Button tempButton_AR =  button_AR.GetComponent<Button>();
		Button tempButton_About = button_About.GetComponent<Button>();
		Button tempButton_Presentation = button_Presentation.GetComponent<Button>();
		Button tempButton_Meet_The_Team = button_Meet_The_Team.GetComponent<Button>();
		Button tempButton_News_Letter = button_News_Letter.GetComponent<Button>();
		Button tempButton_Quiz = button_Quiz != null ? button_Quiz.GetComponent<Button>() : button_News_Letter.GetComponent<Button>();

		tempButton_AR.interactable = false;
		tempButton_About.interactable = false;
		tempButton_Presentation.interactable = false;
		tempButton_Meet_The_Team.interactable = false;
		tempButton_News_Letter.interactable = false;
		tempButton_Quiz.interactable = false;
	}

	// Open About tab 
	public void AboutTab_Open()
	{
		Button tempButton_AR =  button_AR.GetComponent<Button>();
		Button tempButton_About = button_About.GetComponent<Button>();
		Button tempButton_Presentation = button_Presentation.GetComponent<Button>();
		Button tempButton_Meet_The_Team = button_Meet_The_Team.GetComponent<Button>();
		Button tempButton_News_Letter = button_News_Letter.GetComponent<Button>();
		Button tempButton_Quiz = button_Quiz != null ? button_Quiz.GetComponent<Button>() : button_News_Letter.GetComponent<Button>();

		// The buttons are disabled before the popup opens, so the menu behind it cannot take
		// clicks while it is shown.
		tempButton_AR.interactable = false;
		tempButton_About.interactable = false;
		tempButton_Presentation.interactable = false;
		tempButton_Meet_The_Team.interactable = false;
		tempButton_News_Letter.interactable = false;
		tempButton_Quiz.interactable = false;
		PopupPanel.SetActive(true);
	}
    
	// Close the about tab
	public void AboutTab_Close()
	{
		Button tempButton_AR =  button_AR.GetComponent<Button>();
		Button tempButton_About = button_About.GetComponent<Button>();
		Button tempButton_Presentation = button_Presentation.GetComponent<Button>();
		Button tempButton_Meet_The_Team = button_Meet_The_Team.GetComponent<Button>();
		Button tempButton_News_Letter = button_News_Letter.GetComponent<Button>();
		Button tempButton_Quiz = button_Quiz != null ? button_Quiz.GetComponent<Button>() : button_News_Letter.GetComponent<Button>();

		// Re-enables the same six buttons that AboutTab_Open disabled, then hides the popup,
		// restoring the state from before it opened.
		tempButton_AR.interactable = true;
		tempButton_About.interactable = true;
		tempButton_Presentation.interactable = true;
		tempButton_Meet_The_Team.interactable = true;
		tempButton_News_Letter.interactable = true;
		tempButton_Quiz.interactable = true;
		PopupPanel.SetActive(false);
	}
	   
	// Open about component_1
	public void About_Comp_1_Panel_Show()
	{
		// The chosen panel is switched on first, and the others are then hidden, so no earlier
		// panel stays visible beside it.
		Comp_1Info.SetActive(true);
		ARInfo.SetActive(false);
		Comp_2Info.SetActive(false);
		Comp_3Info.SetActive(false);
		Comp_4Info.SetActive(false);
	}

	// Open about component_2
	public void About_Comp_2_Panel_Show()
	{
		Comp_2Info.SetActive(true);
		ARInfo.SetActive(false);
		Comp_1Info.SetActive(false);
		Comp_3Info.SetActive(false);
		Comp_4Info.SetActive(false);
	}

	// Open about component_3
	public void About_Comp_3_Panel_Show()
	{
		Comp_3Info.SetActive(true);
		ARInfo.SetActive(false);
		Comp_2Info.SetActive(false);
		Comp_1Info.SetActive(false);
		Comp_4Info.SetActive(false);
	}

	// Open about component_4
	public void About_Comp_4_Panel_Show()
	{
		Comp_4Info.SetActive(true);
		ARInfo.SetActive(false);
		Comp_2Info.SetActive(false);
		Comp_3Info.SetActive(false);
		Comp_1Info.SetActive(false);
	}

	// Open about another augmented reality
	public void AboutAR_Panel_Show()
	{
		// ARInfo is the fifth member of the same panel group and follows the same one-visible
		// rule.
		ARInfo.SetActive(true);
		Comp_4Info.SetActive(false);
		Comp_2Info.SetActive(false);
		Comp_3Info.SetActive(false);
		Comp_1Info.SetActive(false);
	}
}
