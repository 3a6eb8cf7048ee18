/*
 * Swings a barrier between 0 and 75 degrees about X with a TweenRotation. Open runs after
 * startDelay seconds, Close follows 4 seconds later, and Open again 5 seconds after that. A "car"
 * collision or stopAnm sets allDisable, which ends the loop.
 */
using UnityEngine;

public class AutoBarrier : MonoBehaviour {
    public TweenRotation openClose;
    public int startDelay;
    bool allDisable;


    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "car")
        {
            allDisable = true;
            // Drops any pending Open or Close; allDisable also stops a step that is already
            // running from rescheduling.
            CancelInvoke();
            openClose.enabled = false;
            Debug.Log("xx");
        }
    }

    // Use this for initialization
    void Start () {
        Invoke("Open",startDelay);
    }
	void Open()
    {
        if (allDisable)
            return;
        openClose.from = new Vector3(0,0,0);
        openClose.to = new Vector3(75, 0, 0);
        openClose.ResetToBeginning();
        openClose.PlayForward();
        Invoke("Close", 4);
    }
    void Close ()
    {
        if (allDisable)
            return;

        openClose.from = new Vector3(75, 0, 0);
        openClose.to = new Vector3(0, 0, 0);
        openClose.ResetToBeginning();
        openClose.PlayForward();

        Invoke("Open", 5);
    }
    void stopAnm()
    {
        allDisable = true;
        openClose.enabled = false;
        Debug.Log("stop");
    }
}
