/*
 * Declares the ControlType enum used to save and apply the control choice, and runs its onClick
 * delegates on an NGUI click.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIPButton : MonoBehaviour {

	
	public ControlType _ButtonTyps;

	/// <summary>
	/// GUIControlSelect saves these by name, so renaming a member leaves old saved values
	/// unparseable.
	/// </summary>
	public enum ControlType { SteeringWheel, Buttons, Gyro}

	public List<EventDelegate> onClick = new List<EventDelegate>();
	
	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
	
	
}
