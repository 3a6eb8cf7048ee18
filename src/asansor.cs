/*
 * Moves a lift: the first trigger entry plays the tween from from to to after a 2-second delay.
 * After that, state stays true, so later entries never restart it.
 */
using UnityEngine;

public class asansor : MonoBehaviour {
    public TweenPosition tw;
    public Vector3 from;
    public Vector3 to;
    bool state;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnEnterLift()
    {
        tw.from = from;
        tw.to = to;
        tw.delay = 2;
        tw.ResetToBeginning();
        tw.Play(true);
        state = true;
    }
    void OnTriggerEnter(Collider other)
    {   
        
        if (!state)
        {
            OnEnterLift();
        }
    }
}
