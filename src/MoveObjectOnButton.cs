/*
 * Scrolls a target object while the mouse button is held over this object, easing speed toward a
 * set movement and letting it die away after release. The target is kept inside a vertical band
 * running from upperLimit (the lower y) to lowerLimit (the higher y), which PopulateLeaderboard
 * widens downward by 1.8 per row.
 */
using UnityEngine;

public class MoveObjectOnButton : MonoBehaviour {

	public Transform moveObject;

	public Vector3 movement;

	public float upperLimit;
	public float lowerLimit;
	public Vector3 curMove;
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit) && hit.transform == transform)
		{
			if (Input.GetMouseButton (0)) {
				curMove = Vector3.Lerp(curMove, movement, Time.deltaTime);
			}
		}
		// Leaving the band stops all motion and snaps the target back just inside: 0.6 above
		// upperLimit or 1 below lowerLimit.
		if (moveObject.transform.position.y < upperLimit || moveObject.transform.position.y > lowerLimit) {
			curMove = Vector3.zero;
			if(moveObject.transform.position.y < upperLimit) {
				moveObject.transform.position = new Vector3(moveObject.transform.position.x, upperLimit + 0.6f, moveObject.transform.position.z);
			}
			else {
				moveObject.transform.position = new Vector3(moveObject.transform.position.x, lowerLimit - 1, moveObject.transform.position.z);
			}
		}
		else {
			// Translate moves by curMove in the target's own axes every frame, so scroll speed
			// depends on frame rate.
			moveObject.Translate(curMove);
		}
		// At 60 fps the factor is about 0.067, so after release curMove keeps about 93% of its
		// value per frame.
		curMove = Vector3.Lerp (curMove, Vector3.zero, Time.deltaTime * 4);
	}
}
