/*
 * Keeps one music holder across scene loads and shows or hides its Music object from the "Music"
 * preference, where 0 or an unset value means play. It also listens to GameSystem's static music
 * events.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {


	public GameObject Music;
		
	public static DontDestroy Instance;
	
	void Awake() {
		if (Instance == null) {			
			Instance = this;            
			DontDestroyOnLoad(this);		
		}
		else {
			// A copy arriving with a new scene is removed, leaving the first holder and its music
			// in place.
			if (this != Instance) {
				Destroy(this.gameObject);
			}
		}

		// Each load re-checks the kept holder's music, so it follows the setting again.
		Instance.MusicCheck ();
	}

	void OnEnable()
	{
		GameSystem.MusicOff += GameSystem_MusicOff;
		GameSystem.MusicOn += GameSystem_MusicOn;
	}

	/// <summary>
	/// The events are static, so each holder, copies included, removes the handlers it added in
	/// OnEnable.
	/// </summary>
	void OnDestroy()
	{
		GameSystem.MusicOff -= GameSystem_MusicOff;
		GameSystem.MusicOn -= GameSystem_MusicOn;
	}

	public void MusicCheck()
	{
		if(PlayerPrefs.GetInt("Music",0) == 0)
		{
			Music.SetActive(true);
		}
		else
		{
			GameSystem_MusicOff();
		}
	}

	void GameSystem_MusicOff ()
	{
		Music.SetActive (false);
	}

	/// <summary>
	/// MusicOn does not force playback; it re-applies the stored preference.
	/// </summary>
	void GameSystem_MusicOn ()
	{
		MusicCheck ();
	}
}
