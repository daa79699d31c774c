using UnityEngine;

/// <summary>
/// Chase camera: stays distance behind its target and height above it, easing toward the target's
/// height and heading, and looks at the target.
/// </summary>
public class SmootherFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void Update () {
		if (!target) return;

		// Low damping makes the camera keep its own heading and height for longer.
		float yaw = Mathf.LerpAngle(transform.eulerAngles.y, target.eulerAngles.y, rotationDamping * Time.deltaTime);
		float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * Time.deltaTime);

		Vector3 behind = target.position - Quaternion.Euler(0, yaw, 0) * Vector3.forward * distance;
		transform.position = new Vector3(behind.x, y, behind.z);
		transform.LookAt(target);
	}
}
