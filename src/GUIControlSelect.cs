/*
 * Highlights which of three control types is chosen and stores the choice under "ControlSelect" as
 * the enum name. On start it re-applies the saved choice; in a gameplay scene it also hands the
 * choice to InputAPI.
 */
using UnityEngine;

public class GUIControlSelect : MonoBehaviour {

	public UISprite uISprite1;
	public UISprite uISprite2;
	public UISprite  uISprite3;
	
	GUIPButton.ControlType Control;
	
	/// <summary>
	/// Only when set is the choice passed to InputAPI.Instance, which then must exist.
	/// </summary>
	public bool isGamePlay = false;
	// Use this for initialization
	void Start () {
        // Enum.Parse throws ArgumentException if the stored string is not a ControlType name; an
        // unset key falls back to SteeringWheel.
        Control = (GUIPButton.ControlType)System.Enum.Parse(typeof(GUIPButton.ControlType), PlayerPrefs.GetString("ControlSelect", "SteeringWheel"));
		
		
		ControlSelect (Control);
	}
	
	public void ControlSelect(GUIPButton.ControlType controlType)
	{
		
		// Sprite 1 stands for SteeringWheel, sprite 2 for Buttons, sprite 3 for Gyro; the chosen
		// one is fully opaque, the rest use alpha 100.
		switch (controlType) {
		case GUIPButton.ControlType.Buttons:
			uISprite1.color = new Color32(255,255,255,100);
			uISprite2.color = new Color32(255,255,255,255);
			uISprite3.color = new Color32(255,255,255,100);
			break;
		case GUIPButton.ControlType.Gyro :
			uISprite1.color = new Color32(255,255,255,100);
			uISprite2.color = new Color32(255,255,255,100);
			uISprite3.color = new Color32(255,255,255,255);
			break;
		case GUIPButton.ControlType.SteeringWheel :
			uISprite1.color = new Color32(255,255,255,255);
			uISprite2.color = new Color32(255,255,255,100);
			uISprite3.color = new Color32(255,255,255,100);
			break;
			
		}

        PlayerPrefs.SetString("ControlSelect", controlType.ToString());
        if (isGamePlay)
        {
            InputAPI.Instance.ControlType = controlType;
        }
	}

}
