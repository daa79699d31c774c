/*
 * Spins a set of transforms about their own up axes while the mouse button is held over this
 * object, with the spin easing in toward dir and fading out after release.
 */
using UnityEngine;

public class OnClickRotateObject : MonoBehaviour {

	public Transform[] rotated;
	public float rotationAmount;
	public float dir = 1;
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit) && hit.transform == transform)
		{
			if (Input.GetMouseButton (0)) {
				rotationAmount = Mathf.Lerp (rotationAmount, dir, Time.deltaTime * 4);
			}
		}
		foreach(Transform rot in rotated) {
			// rotationAmount is in degrees per frame, so a value of 1 at 60 fps turns about 60
			// degrees a second; a negative dir spins the other way.
			rot.Rotate(Vector3.up * rotationAmount);
		}
		rotationAmount = Mathf.Lerp(rotationAmount, 0, Time.deltaTime);
	}
}
