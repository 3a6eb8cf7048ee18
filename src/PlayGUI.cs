/*
 * Drives the in-level interface: pause and settings panels, game over, level completion and level
 * skipping. Ending states hide the controls, raise GameSystem's pause event and show their panel
 * after a delay. Skips are counted in PlayerPrefs under "SKP", starting at 40, and each one
 * unlocks and loads the next level.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayGUI : MonoBehaviour {
	
	[Header("Gui Elements")]
	public GameObject gameOverPanel;
	public GameObject controlGUIPanel;
	public GameObject settingsPanel;
	public GameObject levelCompletedPanel;
	public GameObject buttons;
	public GameObject pausePanel;

    public UILabel skipCountLB;
    public UISprite skipButton;


	bool resume;
	
	public static PlayGUI Instance;

    bool skipEn;


	void Awake(){
		Instance = this;
	}

    void Start()
    {

        int skipCount = PlayerPrefs.GetInt("SKP", 40);

        skipCountLB.text = skipCount.ToString();
        
        // A count of 0 disables skipping for this scene and fades the button to alpha 50.
        if (skipCount != 0)
        {
            skipEn = true;
        }
        else
        {
            skipEn = false;
            skipButton.color = new Color32(255,255,255,50);
        }

        AdmobControl.Instance.RequestInterstitial();
    }

    public void OnGameOver()
    {
		
		buttons.SetActive(false);
		controlGUIPanel.SetActive(false);
		
		// The game over panel appears two seconds later.
		Invoke("Invoke_OnGameOver",2);
		
		GameSystem.Instance.Trigger_OnPause();
	}
	
	public void OnFinish()
	{
		
		buttons.SetActive(false);
		controlGUIPanel.SetActive(false);
		
		Invoke("Invoke_OnFinish",0.5f);
		
		GameSystem.Instance.Trigger_OnPause();
	}
	
	void Invoke_OnGameOver()
	{
		gameOverPanel.SetActive(true);
	}
	
	void Invoke_OnFinish()
	{
		
		// Unlocks the next level and makes it the quick start level; both read the active scene
		// name.
		cd2_SceneManager.Instance.SetMaxLevel ();

        cd2_SceneManager.Instance.SetQuickLevel();
        
		controlGUIPanel.SetActive(false);
		levelCompletedPanel.SetActive(true);
	}
	

	public void ClickRestartButton()
	{

		OnAdsEvent ();
				
		cd2_SceneManager.Instance.Restart();
	}
    public void ClickSkipLevelButton()
    {
        if(skipEn){
        // The count is re-read here; 1 becomes 0, and the next scene then disables the button.
        int skipCount = PlayerPrefs.GetInt("SKP", 40);

            skipCount--;
        PlayerPrefs.SetInt("SKP", skipCount);

            // The video is not waited for; the level load starts right away.
            Advertisement.Show("rewardedVideo");

        // These run before NextLevel because they derive the next level from the active scene
        // name.
        cd2_SceneManager.Instance.SetMaxLevel ();

        cd2_SceneManager.Instance.SetQuickLevel();

        cd2_SceneManager.Instance.NextLevel();
        }
    }

    public void ClickMainMenuButton()
	{
		cd2_SceneManager.Instance.MainMenu();
	}
	
	public void ClickNextLevelButton()
	{

		OnAdsEvent ();

		cd2_SceneManager.Instance.NextLevel();
	}
	
	public void SettingButton()
	{
	
		buttons.SetActive(false);
		controlGUIPanel.SetActive(false);
		pausePanel.SetActive(false);
		settingsPanel.SetActive(true);
	
		GameSystem.Instance.Trigger_OnPause();
	}

	public void ClickPauseButton()
	{
		buttons.SetActive(false);
		controlGUIPanel.SetActive(false);
		pausePanel.SetActive(true);

		// Music goes off only on this route; SettingButton pauses without it.
		GameSystem.Instance.Trigger_Music_Off ();

		GameSystem.Instance.Trigger_OnPause();
	}
	
	public void ClickResumeButton(){

		settingsPanel.SetActive(false);
		buttons.SetActive(true);
		controlGUIPanel.SetActive(true);
		pausePanel.SetActive(false);


		GameSystem.Instance.Trigger_OnContunie();


		// MusicOn re-applies the saved music preference rather than forcing music on.
		GameSystem.Instance.Trigger_Music_On ();
	}

	void OnAdsEvent()
	{
		AdmobControl.Instance.ShowAdmob ();
	}
}
