/*
 * Acts as one of a pair of selectable options: a click on it selects it, deselects the paired
 * otherOption, and may retarget the main camera and store a category in Settings. Each option
 * eases its own scale toward a large or small size depending on isSelected, so the pair visibly
 * swaps emphasis.
 */
using UnityEngine;

public class OnClickChangeVar : MonoBehaviour {

	public Transform otherOption;

	public Transform camPos;
	public Transform selectionPlane;

	public bool isSelected;

	public int buttonValue;
	public bool setsCategory;
	public bool affectsCamera = true;

	public Vector3 scaleLarge = new Vector3 (0, 0.7f, 3.65f);
	public Vector3 scaleSmall = new Vector3 (0.0f, 0.36f, 2.72f);
	public bool changeScale=true;
	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// The click counts only when the nearest hit under the pointer is this object.
		if (Physics.Raycast(ray, out hit) && hit.transform == transform)
		{
			if (Input.GetMouseButtonDown (0))
			{
				SetClicked();
			}
		} 
		if (changeScale) {
			if (isSelected) {
				transform.localScale = Vector3.Lerp (transform.localScale, scaleLarge, Time.deltaTime * 3);
			}
			else {
				transform.localScale = Vector3.Lerp (transform.localScale, scaleSmall, Time.deltaTime * 3);
			}
		}
	}

	public void SetClicked () {
		isSelected=true;
		// otherOption must carry an OnClickChangeVar; only that single option is deselected, so
		// the selection works for exactly two linked options.
		otherOption.GetComponent<OnClickChangeVar>().isSelected=false;
		if (affectsCamera) {
			// The main camera must have CameraPan and SmootherLookAt components; their targets
			// become camPos and selectionPlane.
			Camera.main.GetComponent<CameraPan> ().target = camPos;
			Camera.main.GetComponent<SmootherLookAt> ().target = selectionPlane;
		}
		if (setsCategory)
		{
			// The stored value is read elsewhere, e.g. by PopulateLeaderboard on Awake to choose
			// the category to show.
			Settings.categorySelection = buttonValue;
		}
	}

	/// <summary>
	/// Clears only this option's flag and leaves the camera, Settings and otherOption unchanged.
	/// </summary>
	public void SetUnclick () {
		isSelected = false;
	}
}
