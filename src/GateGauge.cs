using UnityEngine;

public class GateGauge : MonoBehaviour {

	public Transform pylonGroup;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The current gate is read from the parent's RaceControl every frame and shown against the
		// total number of pylons.
		GetComponent<TextMesh>().text = "GATE " + transform.parent.GetComponent<RaceControl>().currentGate + "/" + pylonGroup.childCount;
	}
}
