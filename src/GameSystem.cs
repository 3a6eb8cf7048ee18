/*
 * Relays pause, continue and music events through static events so listeners need no reference to
 * this object. Each Trigger method raises its event only when it has a subscriber, since raising a
 * null event throws.
 */
using UnityEngine;

public class GameSystem : MonoBehaviour {

	public delegate void OnEventGame();
	public static event OnEventGame OnPauseGame;
	public static event OnEventGame OnContunieGame;
	public static event OnEventGame MusicOff;
	public static event OnEventGame MusicOn;

	/// <summary>
	/// Set in Awake; the most recently woken instance wins.
	/// </summary>
	public static GameSystem Instance;

	void Awake()
	{
		Instance = this;
	}

	public void Trigger_OnPause()
	{
		if(OnPauseGame != null)
		{
			OnPauseGame();
		}
	}

	public void Trigger_OnContunie()
	{
		if(OnContunieGame != null)
		{
			OnContunieGame();
		}
	}
	
	public void Trigger_Music_Off()
	{
		if(MusicOff != null)
		{
			MusicOff();
		}
	}

	public void Trigger_Music_On()
	{
		if(MusicOn != null)
		{
			MusicOn();
		}
	}
	
	
}
