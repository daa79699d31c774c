/*
 * On load, if the selected category matches this button's, it scales the button to scaleLarge. It
 * then marks the button selected and its paired otherOption unselected through their
 * OnClickChangeVar components.
 */
using UnityEngine;

public class SelectedButton : MonoBehaviour {

	public int category;
	public Vector3 scaleLarge = new Vector3(0f, 0.7f, 3.65f);
		
	void Awake () 
	{
		if (Settings.categorySelection == category)
		{
			transform.localScale = scaleLarge;
			transform.GetComponent<OnClickChangeVar>().isSelected = true;
			transform.GetComponent<OnClickChangeVar>().otherOption.GetComponent<OnClickChangeVar>().isSelected = false;
		}
	}
}
