/*
 * Labels a pylon with its gate number and the total, e.g. parent "Pylon3" in a group of 10 gives
 * "3/10", then hides the label until it is shown again.
 */
using UnityEngine;

public class PylonCount : MonoBehaviour {

	public Transform pylonGroup;

	// Use this for initialization
	void Start () {
		string gateNumber = transform.parent.name.Remove (0, 5);
		GetComponent<TextMesh>().text = gateNumber + "/" + pylonGroup.childCount;
		gameObject.SetActive (false);
	}
}
