/*
 * Tints its sprite with CarColor's color at colorIndex and runs the onClick delegates when
 * clicked.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIColorSelectButton : MonoBehaviour {
	public List<EventDelegate> onClick = new List<EventDelegate>();
	
	public int colorIndex;

	void Start()
	{
		// colorIndex must lie within CarColor.Instance.colors, or the lookup throws.
		GetComponent<UISprite>().color = CarColor.Instance.colors [colorIndex];
		
	}
	
	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
	
}
