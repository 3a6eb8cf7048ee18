/*
 * Switches main menu panels and starts the Facebook SDK. exitValid is true only while the bottom
 * panel is showing, which lets ExitPanel choose between the quit dialog and going back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using Facebook.Unity;

public class MainMenuGUI : MonoBehaviour {
	
	[Header("Gui Elements")]
	public GameObject LevelSelectPanel;
	public GameObject ScrollPanel;
	public GameObject BottomPanel;
	public GameObject CustomizePanel;
	public GameObject SettingsPanel;
	public UIScrollBar ScrollBar;
	
	
	public static MainMenuGUI Instance;
	
	public bool exitValid = true;
	
	void Awake(){
		Instance = this;
	}

	void Start()
	{
		// No init or visibility callbacks are passed.
		FB.Init (null, null, null);
	}
	
	
	public void QuickStartButton(){
		
		// Loads the scene stored as the quick start level.
		cd2_SceneManager.Instance.QuickStart();
		
	}
	
	public void StartButton(){
		
		exitValid = false;
		
		LevelSelectPanel.SetActive(true);
		BottomPanel.SetActive(false);

	}
	
	public void CustomizeButton(){
		
		exitValid = false;
		
		BottomPanel.SetActive(false);
		CustomizePanel.SetActive(true);
		
	}
	
	public void SettingButton(){
		
		exitValid = false;
		
		SettingsPanel.SetActive(true);
		BottomPanel.SetActive(false);
		
	}
	
	/// <summary>
	/// Also the back action: closes every submenu and returns to the bottom panel.
	/// </summary>
	public void ExitButton(){
		
		exitValid = true;
		
		CustomizePanel.SetActive(false);
		SettingsPanel.SetActive(false);
		LevelSelectPanel.SetActive(false);
		
		BottomPanel.SetActive(true);
	}
}
