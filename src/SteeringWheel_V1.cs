/*
 * Turns touch drags on an NGUI steering wheel into difAngle, a steering value from -1 to 1. Each
 * frame TouchTest rotates the wheel sprite by how far the dragging finger's angle moved,
 * accumulating the turn in tAngle clamped to ±360 degrees. When the finger lifts or slides off,
 * Update springs the wheel back to center in 25-degree steps.
 */
using UnityEngine;

public class SteeringWheel_V1 : MonoBehaviour {

	Camera NguiCamera;
	public GameObject direksiyon;
	public GameObject direksiyonTexture;
	/// <summary>
	/// tAngle / sensWheel, so -360..360 degrees maps to -1..1.
	/// </summary>
	public float difAngle = 0;
	/// <summary>
	/// Finger angle seen on the previous moved touch, used to get the change per move.
	/// </summary>
	float firstAng = 0;
	/// <summary>
	/// Total turn in degrees; its sign is opposite to the texture's own z rotation.
	/// </summary>
	float tAngle = 0;
    /// <summary>
    /// True while the wheel is springing back to center.
    /// </summary>
    bool touchOut = false;
	/// <summary>
	/// Finger steering the wheel, or -1.
	/// </summary>
	int TouchID = -1;
	float sensitive = 1;
	float backStep =25f;
	float sensWheel = 360f;
	float g_steering = 400;

	public static SteeringWheel_V1 instance;
	void Awake() {
		instance = this;
	}
	void InvokeCheckCamera(){
		NguiCamera = NGUITools.FindCameraForLayer (transform.gameObject.layer);
	}

	void Start () {
		NguiCamera = NGUITools.FindCameraForLayer (transform.gameObject.layer);


		// The camera is looked up again half a second later, replacing the first result.
		Invoke ("InvokeCheckCamera", 0.5f);

        TouchID = -1;
        
        direksiyon.transform.rotation = Quaternion.Euler (0, 0, 0);
		firstAng =direksiyon.transform.rotation.eulerAngles.z;

		sensitive = 0.6f;

		direksiyonTexture.SetActive (true);
		direksiyon.SetActive (true);
     
        // 1, 2 and 3 give 200, 250 and 300 pixels; unset means 2, and other values keep the
        // sprite's size.
        switch(PlayerPrefs.GetInt("WSIZE", 2))
        {
            case 1:
                direksiyonTexture.GetComponent<UISprite>().width = 200;
                direksiyonTexture.GetComponent<UISprite>().height = 200;
                break;
            case 2:
                direksiyonTexture.GetComponent<UISprite>().width = 250;
                direksiyonTexture.GetComponent<UISprite>().height = 250;
                break;
            case 3:
                direksiyonTexture.GetComponent<UISprite>().width = 300;
                direksiyonTexture.GetComponent<UISprite>().height = 300;
                break;

        }


    }

	void Update () {
		TouchTest ();

        if (touchOut)
        {
            // From tAngle -60 the steps give -35, -10, then 15, which passes zero and snaps both
            // rotations to rest.
            if (tAngle != 0)
            {
                if (tAngle < 0)
                {
                    direksiyonTexture.transform.rotation = direksiyonTexture.transform.rotation * Quaternion.Euler(0, 0, -backStep);
                    tAngle += backStep;
                    if (tAngle > 0)
                    {
                        tAngle = 0;
                        direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, 0);
                        direksiyon.transform.rotation = Quaternion.Euler(0, 0, 0);
                        firstAng = direksiyon.transform.rotation.eulerAngles.z;
                        touchOut = false;
                    }
                }
                else
                {
                    direksiyonTexture.transform.rotation = direksiyonTexture.transform.rotation * Quaternion.Euler(0, 0, backStep);
                    tAngle -= backStep;

                    if (tAngle < 0)
                    {
                        tAngle = 0;
                        direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, 0);
                        direksiyon.transform.rotation = Quaternion.Euler(0, 0, 0);
                        firstAng = direksiyon.transform.rotation.eulerAngles.z;
                        touchOut = false;
                    }
                }
            }
            else
            {
                // tAngle already at zero ends the spring-back; the rotations are left as they are.
                touchOut = false;
            }

            // difAngle follows tAngle here only while springing back; during a drag it is set in
            // TouchTest.
            difAngle = tAngle / sensWheel;
        }
	}

	void TouchTest(){

		for (int i = 0; i < Input.touchCount; i++) {
			Touch dragT = Input.GetTouch (i);

			if (dragT.phase == TouchPhase.Began) {

                      if (TouchIn (dragT) == 1) {
				        }

            } else if (dragT.phase == TouchPhase.Moved) {

                    if (TouchIn (dragT) == 1) {
					     // Taken before this move changes tAngle, so it lags one move behind.
					     difAngle = tAngle / sensWheel;
				         TouchID = dragT.fingerId;
                         touchOut = false;



                    Vector3 pos = NguiCamera.ScreenToWorldPoint (dragT.position);

					// The finger's offset from the wheel's center is packed into a quaternion only
					// so that its z Euler angle can be read back as the finger's angle.
					direksiyon.transform.rotation = new Quaternion (direksiyon.transform.position.x - pos.x, direksiyon.transform.position.y - pos.y, 0, 0);

					float fingerAngle = direksiyon.transform.rotation.eulerAngles.z;

					// Scaled by 0.6, the value set in Start.
					float dif = (fingerAngle - firstAng) * sensitive;

					firstAng = fingerAngle;

					Quaternion startRot = direksiyonTexture.transform.rotation;

					// Changes of 50 or more, such as an angle wrapping from 359 to 1, are dropped
					// while firstAng still moves on; changes within 0.01 count as no motion.
					if (dif < 50f && dif > -50f) {
						if (dif < -0.01f) {
							// Past 350 either way the turn snaps to a full 360, so 340 plus 15
							// becomes 360.
							if (tAngle + dif < -350f) {
								direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, -360);

								tAngle = -360;
							} else {

								direksiyonTexture.transform.rotation = startRot * Quaternion.Euler (0, 0, -dif);
								tAngle += dif;

							}

						} else if (dif > 0.01f) {
							if (tAngle + dif > 350f) {
								direksiyonTexture.transform.rotation = Quaternion.Euler(0, 0, 360);

								tAngle = 360;
							} else {

								direksiyonTexture.transform.rotation = startRot * Quaternion.Euler (0, 0, -dif);
								tAngle += dif;

							}
						}

					}

					

				} else if (Input.touchCount == 1) {

					// A lone finger moving off the wheel releases it.
					TouchID = -1;
					touchOut = true;
				}

            } else if (dragT.phase == TouchPhase.Ended || dragT.phase == TouchPhase.Canceled) {
                // Only the steering finger's release starts the spring-back; TouchID keeps its
                // value here.
                if (TouchID == dragT.fingerId) {

                    touchOut = true;
                }
            }
        }

    }

    /// <summary>
    /// Casts from the NGUI camera up to 100 units and maps the hit object's tag to a code: 1 wheel,
    /// 2 brake, 3 gas, 8 left, 9 right, 0 for anything else or no hit.
    /// </summary>
    int TouchIn(Touch drag)
    {
        Ray rayZ = NguiCamera.ScreenPointToRay(drag.position);
        RaycastHit hitZ;
        if (Physics.Raycast(rayZ.origin, rayZ.direction, out hitZ, 100))
        {

            if (hitZ.collider.gameObject.tag == "brake")
                return 2;
            if (hitZ.collider.gameObject.tag == "gas")
                return 3;
            if (hitZ.collider.gameObject.tag == "left")
                return 8;
            if (hitZ.collider.gameObject.tag == "right")
                return 9;
            if (hitZ.collider.gameObject.transform.tag == "steeringwheel")
                return 1;

            return 0;
        }


        return 0;

        
    }



}
