/*
 * While the left button is held on this object, the shared category selection is set to this
 * object's category and the current scene is reloaded so it rebuilds for that category.
 */
using UnityEngine;

public class ResetLeaderboard : MonoBehaviour {
		
	void Update () 
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		if (Physics.Raycast(ray, out hit))
		{
			if (hit.transform == transform)
			{
				if (Input.GetMouseButton(0))
				{
					Settings.categorySelection = category;
					Application.LoadLevel(Application.loadedLevel);
				}
			}
		}
	}
	
	public int category;
	public Transform leaderboard;
	public Transform camStart;
	public Transform cam1Start;
	public Transform cam1;
	public Transform leaderboardStart;
}
