/*
 * Handles the Escape key in the main menu: from the bottom panel it opens a quit confirmation,
 * from any submenu it returns to the bottom panel.
 */
using UnityEngine;

public class ExitPanel : MonoBehaviour {
	
	public GameObject exitPanel;
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(MainMenuGUI.Instance.exitValid)
			{
				exitPanel.SetActive(true);
			}
			else
			{
				MainMenuGUI.Instance.ExitButton();
			}
		}
	}
	
	public void ClickYES()
	{
		Application.Quit();
	}
	
	public void ClickNO()
	{
		exitPanel.SetActive(false);
	}
}
