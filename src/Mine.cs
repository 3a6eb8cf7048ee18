/*
 * A blinking mine that explodes once when a collider tagged "car" enters its trigger. It shows the
 * blink material for two seconds and its normal material for one, starting after startDelay, and
 * ends the round through PlayGUI.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

	public GameObject obj;
	public Material blink;
	public GameObject effect;

	public float startDelay;

	Material norm;
	System.Random rnd;

	/// <summary>
	/// Stops the blink cycle and makes Bang run only once.
	/// </summary>
	bool bang;

	void OnDisable()
	{
		// Clears pending blink calls so none fire while disabled.
		CancelInvoke ();
	}

	void Start () {

		rnd = new System.Random();

		norm = obj.GetComponent<MeshRenderer> ().material;

		Invoke ("blinkOn", startDelay);

	}

	void blinkOff(){

		if (!bang) {
			obj.GetComponent<MeshRenderer> ().material = norm;

			Invoke ("blinkOn", 1);
		}

	}

	void blinkOn(){

		if (!bang) {
			obj.GetComponent<MeshRenderer> ().material = blink;
			
			Invoke ("blinkOff", 2);
		}

	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "car") {
			Bang ();
		}
	}

	public void Bang(){

		if (!bang) {
			effect.SetActive (true);
			bang = true;

			Destroy (obj);

			PlayGUI.Instance.OnGameOver();
		}
	}
}
