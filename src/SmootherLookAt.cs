using UnityEngine;

/// <summary>
/// Turns this object smoothly toward its target each frame.
/// </summary>
public class SmootherLookAt : MonoBehaviour {

	public Transform target;
	public float damping = 6.0f;

	void Update () {
		if (target) {
			Quaternion look = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, look, damping * Time.deltaTime);
		}
	}
}
