/*
 * On its first trigger entry, carries the "car"-tagged object by parenting it here and restarts
 * the TweenRotation from its beginning; any exit unparents the car.
 */
using UnityEngine;

public class RingPlatform : MonoBehaviour
{
    bool enter;
	// Update is called once per frame
	void Update ()
    {
	
	}

    private void OnTriggerEnter(Collider other)
    {
        // enter latches, so later entries do nothing.
        if(!enter)
        {
            enter = true;
            GameObject.FindGameObjectWithTag("car").transform.parent = transform;
            GetComponent<TweenRotation>().ResetToBeginning();
            GetComponent<TweenRotation>().PlayForward();
        }
    }
    private void OnTriggerExit(Collider other)
    {
        GameObject.FindGameObjectWithTag("car").transform.parent = null;
    }

    public void OnEndTween()
    {

    }
}
