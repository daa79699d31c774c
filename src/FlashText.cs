/*
 * Shows a text object briefly, growing it from almost nothing toward its original scale times a
 * multiplier, then hides it when the duration runs out.
 */
using UnityEngine;

public class FlashText : MonoBehaviour {
	
	public Vector3 scaleSize;
	public Vector3 startScaleSize;
	public float length = 1.0f;
	
	// Use this for initialization
	void Start () {
		// Flash reads this value, so it relies on Start having stored the original scale before
		// the first call; Start then hides the object until Flash shows it.
		startScaleSize = transform.localScale;
		gameObject.SetActive (false);
	}

	public void Flash (float duration, float multiplier = 1.0f) {
		length = duration;
		scaleSize = startScaleSize * multiplier;
		transform.localScale = Vector3.one * 0.002f;
		gameObject.SetActive (true);

	}
	
	// Update is called once per frame
	void Update () {
		if (length <= 0.0f) {
			gameObject.SetActive (false);
		}
		else {
			// A Lerp factor of deltaTime closes only about that fraction of the remaining gap per
			// frame, so growth keeps slowing and may not reach scaleSize before length expires.
			transform.localScale = Vector3.Lerp (transform.localScale, scaleSize, Time.deltaTime);
			length -= Time.deltaTime;
		}
	}
}
