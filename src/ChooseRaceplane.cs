using UnityEngine;

public class ChooseRaceplane : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Only the 200 and 300 categories activate a model; any other value activates none.
		if(Settings.categorySelection == 200)
		{
			transform.FindChild ("RBAR_200").gameObject.SetActive(true);
		}
		else if (Settings.categorySelection == 300)
		{
			transform.FindChild ("RBAR_300").gameObject.SetActive(true);
		}

		// The low-poly model is always hidden, whatever the category.
		transform.FindChild ("RBAR_lowpoly").gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
