/*
 * Sets the application's target frame rate to FPS once at startup.
 */
using UnityEngine;

public class FixedFPS : MonoBehaviour {

	public int FPS;

	void Start () {
		Application.targetFrameRate = FPS;
    }
	
}
