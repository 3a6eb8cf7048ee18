using UnityEngine;

/// <summary>
/// Colour palette for the car; the chosen entry is saved under "CarColor" and painted on the car.
/// </summary>
public class CarColor : MonoBehaviour {

	public Color[] colors;
	public MeshRenderer car;

	public static CarColor Instance;

	void Awake () {
		Instance = this;
	}

	void Start () {
		Paint ();
	}

	public void SelectColor(int colorIndex)
	{
		PlayerPrefs.SetInt ("CarColor", colorIndex);
		Paint ();
	}

	void Paint()
	{
		// The main menu has no car; only the saved choice changes there.
		if (car != null) {
			car.material.color = colors [PlayerPrefs.GetInt ("CarColor", 0)];
		}
	}
}
