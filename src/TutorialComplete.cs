/*
 * A left click on this object sets the shared tutorial flag. From then on, SkipTutorial jumps
 * ahead and the Tutorial button in OnClickGoScene loads race_sydney instead.
 */
using UnityEngine;

public class TutorialComplete : MonoBehaviour {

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
					Settings.hasDoneTutorial = true;
				}
			}
		}
	}
}
