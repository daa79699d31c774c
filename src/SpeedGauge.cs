/*
 * Each frame shows the parent's currentSpeed times 85, rounded to a whole number; 2.8 shows 238.
 */
using UnityEngine;

public class SpeedGauge : MonoBehaviour {

	void Start () 
	{
	
	}
	
	void Update () 
	{
		GetComponent<TextMesh>().text = string.Format("{0:0}", transform.parent.GetComponent<Movement>().currentSpeed * 85.0f);
	}
}
