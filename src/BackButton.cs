/*
 * Maps the Escape key to leaving the scene: it loads the scene named in sceneName, or quits the
 * application when that field is "!exit".
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

	public string sceneName;

	void Start () {
	
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (sceneName != "!exit") {
				Application.LoadLevel(sceneName);
			}
			else {
				Application.Quit();
			}
		}
	}
}
