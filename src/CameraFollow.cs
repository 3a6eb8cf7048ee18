/*
 * Each LateUpdate moves this object to its target's position plus the offset, and does nothing
 * while no target is set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Transform target;
	public Vector3 offset = new Vector3 (0, 3, -6);

	void LateUpdate () {
		if (target != null) {
			transform.position = target.position + offset;
		}
	}
}
