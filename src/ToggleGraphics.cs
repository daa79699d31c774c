/*
 * Reads the saved graphics option from PlayerPrefs, storing 0 when there is none, and applies it.
 * Each click on this object steps through Low, Med and High and saves the choice. Options 0, 1 and
 * 2 map to quality levels 0, 2 and 4.
 */
using UnityEngine;

public class ToggleGraphics : MonoBehaviour {

	public int currentOption;
	public TextMesh text;
	
	void Start () 
	{
		if(PlayerPrefs.HasKey("graphics"))
			currentOption = PlayerPrefs.GetInt("graphics");
		else
		{
			currentOption = 0; // default
			PlayerPrefs.SetInt("graphics", currentOption);
		}
		
		// A stored value outside 0 to 2 matches no case and leaves the label and quality unchanged
		// until a click brings it back into range.
		switch(currentOption)
		{
			case 0:
				text.text = "Low";
				QualitySettings.SetQualityLevel(0);
				break;
			
			case 1:
				text.text = "Med";
				QualitySettings.SetQualityLevel(2);
				break;
			
			case 2:
				text.text = "High";
				QualitySettings.SetQualityLevel(4);
				break;
		}
	}
	
	void Update () 
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.transform == transform && Input.GetMouseButtonDown(0))
			{
				currentOption ++;
				// Wraps 2 back to 0, Low.
				currentOption %= 3;
				
				switch(currentOption)
				{
				case 0:
					QualitySettings.SetQualityLevel(0);
					text.text = "Low";
					break;
					
				case 1:
					QualitySettings.SetQualityLevel(2);
					text.text = "Med";
					break;
					
				case 2:
					QualitySettings.SetQualityLevel(4);
					text.text = "High";
					break;
				}
				
				// Saved on each click so Start restores it on the next load.
				PlayerPrefs.SetInt("graphics", currentOption);
			}
		}
	}
}
