using UnityEngine;

/// <summary>
/// Shows the on-screen control that matches ControlType: the steering wheel, the buttons, or
/// neither for the gyro.
/// </summary>
public class InputAPI : MonoBehaviour {

	public GameObject steeringWheel;
	public GameObject buttons;

	public static InputAPI Instance;

	GUIPButton.ControlType controlType;

	public GUIPButton.ControlType ControlType
	{
		get
		{
			return controlType;
		}
		set
		{
			controlType = value;
			steeringWheel.SetActive (controlType == GUIPButton.ControlType.SteeringWheel);
			buttons.SetActive (controlType == GUIPButton.ControlType.Buttons);
		}
	}

	void Awake () {
		Instance = this;
	}

	void Start () {
		SetControl ();
	}

	/// <summary>
	/// Applies the choice saved under "ControlSelect", as GUIControlSelect saves it.
	/// </summary>
	public void SetControl()
	{
		ControlType = (GUIPButton.ControlType)System.Enum.Parse(typeof(GUIPButton.ControlType), PlayerPrefs.GetString("ControlSelect", "SteeringWheel"));
	}
}
