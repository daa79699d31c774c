/*
 * Drives a pause and resume pair of buttons: the pause button freezes time and audio, hides itself
 * and shows its menu items, while a resume button restores time and audio, shows its listed
 * objects and hides the menu items of any listed Puse. Escape and a click on the button both
 * trigger it.
 */
using UnityEngine;

public class Puse : MonoBehaviour {

	public GameObject[] menuButton;
	public bool isResumeButton;

	void Awake () {
		// AudioListener.pause is a static setting that outlives a scene load, so it is cleared
		// when the scene starts.
		AudioListener.pause = false;
	}
	void Update () {

		// Update still runs while Time.timeScale is 0, so input keeps working; with only one
		// button of the pair active, Escape toggles between pause and resume.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ButtonPressed();
		} 
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit) && hit.transform == transform)
		{
			if (Input.GetMouseButtonDown (0))
			{
				ButtonPressed();
			}
		} 
	}

	void ButtonPressed () {
		if (!isResumeButton) {

			Debug.Log ("PAUSEING");
			// Acts only when not already paused, so a further press changes nothing.
			if (Time.timeScale != 0) {
				Time.timeScale = 0;
				foreach(GameObject gm in menuButton) {
					gm.SetActive(true);
				}
				gameObject.SetActive (false);
				AudioListener.pause = true;
			}
				
		} else {

			Debug.Log ("UNPAUSING");

			Time.timeScale = 1;
		
			// Each listed object is shown, and for any that carries a Puse its own menuButton
			// entries are hidden; if those entries include this object, the resume button hides
			// itself.
			foreach (GameObject gm in menuButton) {
				
					gm.SetActive(true);
				
				if(gm.GetComponent<Puse>()) {
					foreach(GameObject gmm in gm.GetComponent<Puse>().menuButton) {
						gmm.SetActive (false);
					}
				}
			}
			AudioListener.pause = false;
		}
	}
}
