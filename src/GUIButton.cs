/*
 * Runs every delegate in onClick when NGUI reports a click on this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIButton : MonoBehaviour {
	
	public List<EventDelegate> onClick = new List<EventDelegate>();
	
	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
	
}
