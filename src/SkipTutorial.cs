/*
 * On start, jumps straight to sceneName if the shared tutorial flag is already set.
 */
using UnityEngine;

public class SkipTutorial : MonoBehaviour {

			public string sceneName;
	void Start () 
	{
        if (Settings.hasDoneTutorial)
            Application.LoadLevel(sceneName);
	}
}
