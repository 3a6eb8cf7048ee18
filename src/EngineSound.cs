using UnityEngine;

public class EngineSound : MonoBehaviour {

	public GameObject sound;

	public static EngineSound Instance;

	void Awake () {
		Instance = this;
	}

	void Start () {
		SoundCheck ();
	}

	public void SoundCheck()
	{
		// A value of 0, or no saved value, means the engine sound is on.
		sound.SetActive (PlayerPrefs.GetInt ("Sound", 0) == 0);
	}
}
