/*
 * Makes its object swell and fade out over a set time and then destroys it, stepping once per
 * physics update.
 */
using UnityEngine;

public class DestroyAfterInterval : MonoBehaviour {
	
	public float length = 4;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if(length < 0) Destroy(gameObject);
		else
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so at a 0.02 s step the
			// default 4 s runs 200 steps and the scale grows about 16-fold (1.014^200).
			length -= Time.deltaTime;
			transform.localScale = new Vector3(
				transform.localScale.x * 1.014f,
				transform.localScale.y * 1.014f,
				transform.localScale.z * 1.014f);
			// Alpha falls linearly to 0, starting at 0.4 when length starts at 4; another starting
			// length scales the start, e.g. 2 gives 0.2.
			transform.renderer.material.color = new Color(
				transform.renderer.material.color.r,
				transform.renderer.material.color.g,
				transform.renderer.material.color.b,
				0.4f*(length/4.0f));
		}
	}
}
