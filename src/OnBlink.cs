using UnityEngine;

/// <summary>
/// Makes the object the car crashed into blink, swapping its material with the blink material.
/// </summary>
public class OnBlink : MonoBehaviour {

	public Material blink;

	public static OnBlink Instance;

	MeshRenderer target;
	Material norm;

	void Awake () {
		Instance = this;
	}

	public void Blink(GameObject obj)
	{
		target = obj.GetComponent<MeshRenderer> ();
		norm = target.material;

		blinkOn ();
	}

	void blinkOn(){
		target.material = blink;

		Invoke ("blinkOff", 0.25f);
	}

	void blinkOff(){
		target.material = norm;

		Invoke ("blinkOn", 0.25f);
	}
}
