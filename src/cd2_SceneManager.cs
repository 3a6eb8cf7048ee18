/*
 * Loads scenes asynchronously behind a loading panel and keeps level progress in PlayerPrefs.
 * Levels are scenes named "Lv_N": "MaxLevel" holds the highest reached, a key "Lv_N" set to 1
 * unlocks level N, and "QuickLevel" names the scene for quick start. On Android, progress is also
 * reported to one achievement as a share of 200 levels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class cd2_SceneManager : MonoBehaviour {

	public GameObject loadingPanel;
    public UIProgressBar loadingBar;

	AsyncOperation sceneLoading;

	bool isLoading;

	string AchievementsID = "ACHIEVEMENT_ID_PLACEHOLDER";

    public static cd2_SceneManager Instance;

	void Awake ()
	{
		Instance = this;
		isLoading = false;
		// Keeps the screen from dimming or sleeping.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}


	public void NextLevel ()
	{
		loadingPanel.SetActive (true);
        sceneLoading = SceneManager.LoadSceneAsync(GetNextLevelName());
		isLoading = true;	
	}

	public void Restart ()
	{
		loadingPanel.SetActive (true);
		sceneLoading =SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
		isLoading = true;
	}

	public void MainMenu ()
	{
		loadingPanel.SetActive(true);
		sceneLoading = SceneManager.LoadSceneAsync("MainMenu");
		isLoading = true;		
	}

	public void QuickStart()
	{
		loadingPanel.SetActive(true);
        sceneLoading = SceneManager.LoadSceneAsync(PlayerPrefs.GetString ("QuickLevel", "Lv_1"));
		isLoading = true;
	}
	
	public void OpenScene(int Level)
	{
		loadingPanel.SetActive(true);
        sceneLoading =SceneManager.LoadSceneAsync("Lv_" + Level.ToString());

		// Reports the opened level as achievement progress once its load has started.
		SetLevelAchievement (Level);

		isLoading = true;
	}
	
	public void SetQuickLevel()
	{
		PlayerPrefs.SetString ("QuickLevel", GetNextLevelName ());
	}
	
	/// <summary>
	/// Joins every digit in the active scene name, so "Lv_12" gives "Lv_13"; int.Parse throws
	/// FormatException when the name has no digits, such as "MainMenu".
	/// </summary>
	string GetNextLevelName()
	{
		string res = "";
        int levelNo;

        Scene scene = SceneManager.GetActiveScene();

        string sceneName = scene.name;
		
		foreach (char c in sceneName) {
			if(c >= '0' && c <= '9')
			{
				res += c.ToString();
			}
		}

		levelNo = int.Parse (res);

		return "Lv_" + (levelNo + 1).ToString ();
	}

    public void SetMaxLevel(double progress)
    {
        // progress is a percent of 200 levels, so 37.5 gives level 75.
        int levelNo = (int)((progress / 100) * 200);

        if (PlayerPrefs.GetInt("MaxLevel",1) < levelNo)
        {
            PlayerPrefs.SetInt("MaxLevel", levelNo);
        }

        // In that example keys Lv_0 through Lv_75 are unlocked, whether or not MaxLevel rose.
        levelNo++;

        for (int i = 0; i != levelNo; i++)
        {
            PlayerPrefs.SetInt("Lv_" + i.ToString(), 1);
        }
    }

	public void SetMaxLevel()
	{

		string res = "";
		int levelNo;
		
		Scene scene = SceneManager.GetActiveScene();
		
		string sceneName = scene.name;
		
		foreach (char c in sceneName) {
			if(c >= '0' && c <= '9')
			{
				res += c.ToString();
			}
		}
		
		levelNo = int.Parse (res);

        // Finishing Lv_7 gives 8; if MaxLevel is below 8 it becomes 8 and "Lv_8" is unlocked.
        levelNo++;

		SetLevelAchievement (levelNo);

        if (PlayerPrefs.GetInt("MaxLevel",1) < levelNo)
		{
					PlayerPrefs.SetInt("MaxLevel", levelNo);
					PlayerPrefs.SetInt(GetNextLevelName(), 1); 
		}
				
	}

    void Update()
    {
        if (isLoading)
        {
            // Mirrors the current load's progress each frame.
            loadingBar.value = sceneLoading.progress;
            
        }
      
        
    }


	void SetLevelAchievement(int levelNo)
	{

		if (Application.platform == RuntimePlatform.Android) {
			// Level 50 gives 25 percent; the report's result is ignored.
			double progressVal = ((double)levelNo  / 200) * 100;
			Social.ReportProgress (AchievementsID, progressVal, (bool success) => {
			});
		}
	}
	
}
