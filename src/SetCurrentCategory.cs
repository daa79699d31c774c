/*
 * On load, calls SetClicked on each category button whose buttonValue equals the current
 * selection, so the menu shows the stored choice.
 */
using UnityEngine;

public class SetCurrentCategory : MonoBehaviour {

	public GameObject[] buttons;
	
	void Awake () 
	{
		foreach(GameObject b in buttons)
		{
			if(b.GetComponent<OnClickChangeVar>().setsCategory)
			{
				if(Settings.categorySelection == b.GetComponent<OnClickChangeVar>().buttonValue)
				{
					b.GetComponent<OnClickChangeVar>().SetClicked();
				}
			}
		}
	}
}
