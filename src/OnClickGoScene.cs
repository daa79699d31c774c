/*
 * Works as a 3D button. When the main camera's mouse ray hits this object and the left button is
 * pressed, it loads sceneName. Choosing Category from the Unlock scene also sets category 300.
 * Choosing Tutorial goes to race_sydney once the tutorial is done. Time scale and audio are
 * restored so a paused game resumes, and hovering swaps materials when materialChange is set.
 */
using UnityEngine;

public class OnClickGoScene : MonoBehaviour {
	
	void Update () 
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.transform == transform)
			{
				if (Input.GetMouseButtonDown(0))
				{
					if (sceneName == "Category" && Application.loadedLevelName == "Unlock")
						Settings.categorySelection = 300;
					if (sceneName == "Tutorial" && Settings.hasDoneTutorial)
						Application.LoadLevel("race_sydney");
					else
						Application.LoadLevel(sceneName);
					
					Time.timeScale = 1;
					AudioListener.pause = false;
				}
				else if(materialChange)
					renderer.material = mouseOverMaterial;
			} 
			else if(materialChange)
				renderer.material = normalMaterial;
		}
	}
	
	public string sceneName;
			
	public bool materialChange;
	public Material normalMaterial;
	public Material mouseOverMaterial;
}
