/*
 * Cycles a barrier's rotation about X between 337 and 51 degrees, with Z held at 90. It opens
 * after startDelay seconds, closes 4 seconds later, and reopens 5 seconds after that. stopAnm sets
 * allDisable, so the next step returns without playing or rescheduling.
 */
using UnityEngine;

public class auroBarrier : MonoBehaviour {
    public TweenRotation openClose;
    public int startDelay;
    bool allDisable;
    // Use this for initialization
    void Start () {
        Invoke("Open",startDelay);
    }
	void Open()
    {
        if (allDisable)
            return;
        openClose.ResetToBeginning();
        openClose.from = new Vector3(337, 0, 90);
        openClose.to = new Vector3(51, 0, 90);

        openClose.Play(true);
        Invoke("Close", 4);
    }
    void Close ()
    {
        if (allDisable)
            return;

        openClose.ResetToBeginning();
        openClose.from = new Vector3(51, 0, 90);
        openClose.to = new Vector3(337, 0, 90);
        openClose.Play(true);
        Invoke("Open", 5);
    }
    void stopAnm()
    {
        allDisable = true;
        openClose.enabled = false;
        Debug.Log("stop");
    }
}
