/*
 * Shows the active camera name on start and steps CamSystem to its next camera on each click,
 * showing the name it returns.
 */
using UnityEngine;

public class GUICamSelectButton : MonoBehaviour {
	
	public UILabel caminfo;
	
	void OnClick()
	{
		caminfo.text = CamSystem.Instance.NextCam ();
	}

	void Start()
	{
	
		caminfo.text = CamSystem.Instance.GetActiveName ();
	}
}
