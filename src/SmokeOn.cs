/*
 * Each physics step, unless quality is at level 0, counts time. Once it exceeds smokeInterval, a
 * copy of smokeObject spawns up to 10 units behind and 1 unit to the world left. Its scale is
 * random between 0.2 and 1.2.
 */
using UnityEngine;

public class SmokeOn : MonoBehaviour {

	float t;
	public float smokeInterval = 0.4f;
	
	public GameObject smokeObject;
	void Start () 
	{
	
	}
	
	
	
	void FixedUpdate () 
	{
		// Level 0 is the Low setting in ToggleGraphics, so that setting turns smoke off.
		if (QualitySettings.GetQualityLevel() != 0)
		{
			if (t > smokeInterval)
			{
				t = 0;
				GameObject smoke = Instantiate(smokeObject,
				                               transform.position
				                               - transform.forward * 10f*Random.value
				                               + Vector3.left*Random.value,
				                               transform.rotation) as GameObject;
				smoke.transform.localScale = Vector3.one * (Random.value + 0.2f);
			} else {
				t += Time.deltaTime;
			}
		}
	}
}
