/*
 * Shows the graphics API version, graphics memory size and multithreaded-rendering flag in a debug
 * label.
 */
using UnityEngine;

public class devinfo : MonoBehaviour {

	public UILabel dbg;

	void Start () {
		dbg.text = SystemInfo.graphicsDeviceVersion + " / " + SystemInfo.graphicsMemorySize + " / " + SystemInfo.graphicsMultiThreaded;
	}

}
