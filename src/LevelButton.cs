/*
 * A level-select button whose level number is lineNo * 5 + levelNo, so row 2, slot 3 is level 13,
 * labelled "013". Level 1 always opens; any other opens only when its "Lv_N" key is 1, otherwise
 * it is dimmed and ignores clicks.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {

	public UISprite bodySprite;
	public UILabel levelLabel;
	public int lineNo;
	public int levelNo;

	bool lockButtons = true;

	public int levelIndex;

	void OnClick()
	{
		if(!lockButtons)
		{
			cd2_SceneManager.Instance.OpenScene(levelIndex);
		}
	}
	
	void OnBecameVisible()
	{
		InitButton ();
	}

	void OnEnable()
	{
		InitButton ();
	}

	void InitButton()
	{
		levelIndex = (lineNo * 5) + levelNo;

		levelLabel.text = levelIndex.ToString ("000");
		
		if (levelIndex != 1) {
			if (PlayerPrefs.GetInt ("Lv_" + levelIndex.ToString (), 0) == 1) {
				lockButtons = false;
				bodySprite.color = new Color32 (255, 255, 255, 255);
			} else {
				lockButtons = true;
				bodySprite.color = new Color32 (255, 255, 255, 100);
			}
			
		} else {
			// Level 1 keeps whatever sprite color it has; only the lock is cleared.
			lockButtons = false;
		}
	}
}
