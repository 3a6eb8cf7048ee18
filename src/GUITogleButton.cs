/*
 * A two-state button whose state is stored as 0 or 1 in PlayerPrefs under key, with a sprite and
 * localized label for each state. After each click it asks the input, engine sound and music
 * holders to re-read their settings.
 */
using UnityEngine;

public class GUITogleButton : MonoBehaviour {

	public UILabel buttonText;
	public UISprite buttonSprite;

	public string normalKey;
	public string pressedKey;
	public string normalSprite;
	public string pressedSprite;
	public string key;

	/// <summary>
	/// True in the normal state, which matches a stored 0 or an unset key.
	/// </summary>
	bool togle;

	void Start()
	{
		if (PlayerPrefs.GetInt (key, 0) == 0) {
			togle = true;
			buttonSprite.spriteName = normalSprite;
			buttonText.text = Localization.Get(normalKey);
		} else {
			togle = false;
			buttonSprite.spriteName = pressedSprite;
			buttonText.text = Localization.Get(pressedKey);
		}


	}

	public void OnClick()
	{

		if (togle) {
			togle = false;
			buttonSprite.spriteName = pressedSprite;
			buttonText.text = Localization.Get(pressedKey);
			PlayerPrefs.SetInt(key,1);

		} else {
			togle = true;
			buttonSprite.spriteName = normalSprite;
			buttonText.text = Localization.Get(normalKey);
			PlayerPrefs.SetInt(key,0);
		}

        // Each holder may be absent in the current scene, hence the null checks.
        if (InputAPI.Instance != null)
        {
            InputAPI.Instance.SetControl();
        }

		if (EngineSound.Instance != null) {
			EngineSound.Instance.SoundCheck();
		}

		if (DontDestroy.Instance != null) {
			DontDestroy.Instance.MusicCheck();
		}
	}

	/// <summary>
	/// NGUI calls this when the language changes, so the label is re-read for the current state.
	/// </summary>
	void OnLocalize()
	{
		if (!togle) {
						buttonText.text = Localization.Get (pressedKey);
				} else {
						buttonText.text = Localization.Get(normalKey);
				}
	}
}
