/*
 * Moves the object up and down forever between heights -0.44 and 0.32 with a TweenPosition,
 * keeping its current x and z. Start waits delay seconds, then Open and Close schedule each other:
 * up, wait close seconds, down, wait open seconds, and so on.
 */
using UnityEngine;

public class DeepBar : MonoBehaviour {

    public TweenPosition twPos;
	public float delay;
	public float open;
	public float close;

	/// <summary>
	/// True from Open until the next Close; read through getStatus.
	/// </summary>
	bool updown;


	void Start () {

		Invoke ("Open", delay);

	}


	void Close(){

		updown = false;

		twPos.from = new Vector3(transform.position.x,  0.32f, transform.position.z);
		twPos.to = new Vector3(transform.position.x, -0.44f, transform.position.z);
		twPos.Play (true);

        twPos.ResetToBeginning ();
        twPos.enabled = true;

		Invoke ("Open", open);

	}

	void Open(){
		updown = true;

		twPos.from = new Vector3(transform.position.x, -0.44f, transform.position.z);
		twPos.to = new Vector3(transform.position.x, 0.32f, transform.position.z);
		twPos.Play (true);
		twPos.enabled = true;

        twPos.ResetToBeginning ();
		Invoke ("Close", close);
	}

	public bool getStatus(){
		return updown;
	}

}
