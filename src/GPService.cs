/*
 * Signs in to Google Play Games and reads one achievement's percent to unlock levels through
 * cd2_SceneManager. A stored "GPS" flag of 1, set after a successful login, makes later sessions
 * sign in automatically. Authentication ends in AutCallback, which on success swaps the login
 * button for the user panel and loads achievements into AchiveCallback.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GPService : MonoBehaviour {


	public UILabel infoLB;
	public GameObject LoginButton;
	public GameObject OnLoginPanel;
	public UILabel AchLB;


	string AchievementsID = "ACHIEVEMENT_ID_PLACEHOLDER";


	void Awake()
	{
		AchLB.text = "";
	}

	void Start()
	{
		PlayGamesPlatform.Activate ();

		if (PlayerPrefs.GetInt ("GPS", 0) == 1) {
						if (Social.localUser.authenticated) {
								AutCallback (true);
						} else {
								// Not yet authenticated, so sign-in is tried after two seconds.
								Invoke ("LoginGoogle", 2);
						}
				}
	}

	public void AutCallback(bool success)
	{
		if (success) {

						infoLB.text = Social.localUser.userName;

						PlayerPrefs.SetInt ("GPS", 1);

						LoginButton.SetActive (false);
						OnLoginPanel.SetActive (true);
												
						AchLB.text = "";

						LoadArch();

				} else {
						// Restores the full alpha that LoginGoogle lowered while waiting.
						LoginButton.GetComponent<UISprite>().color = new Color32(255,255,255,255);
						AchLB.text = "(!)Login Error";
				}		
	}

	public void AchiveCallback(IAchievement[] achievements)
	{
				
				if (achievements.Length == 0) {
						return;
				}

		// Any exception while reading the achievements is swallowed, leaving the label as it was.
		try {
			for(int i = 0; i != achievements.Length; i++)
			{
				IAchievement ach = achievements[i];
                
                if(ach.id == AchievementsID){

                    AchLB.text = "%" + ach.percentCompleted;
                    
					// SetMaxLevel turns this percent into a level out of 200 and unlocks every
					// level up to it.
					cd2_SceneManager.Instance.SetMaxLevel(ach.percentCompleted);

                    

				}
			}
				} catch {
				}
	}
	

	void LoginGoogle()
	{
		// Only Android signs in; elsewhere the button does nothing.
		if (Application.platform != RuntimePlatform.Android) {
			return;		
		}

		// Half alpha marks the button as busy until AutCallback answers.
		LoginButton.GetComponent<UISprite>().color = new Color32(255,255,255,128);

		AchLB.text = "Loading...";
		

		Social.localUser.Authenticate(AutCallback);
	}

	public void ClickLogin()
	{

		LoginGoogle ();
	}

	public void LoadArch()
	{

		if (Application.platform != RuntimePlatform.Android) {

			return;

		}

		if (Social.localUser.authenticated) {
			Social.LoadAchievements(AchiveCallback);
		}
		

	}




}
