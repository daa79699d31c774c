/*
 * Fades its AudioSource in over length seconds, then loads the "Intro" scene while keeping this
 * object, and so its sound, alive across the load.
 */
using UnityEngine;

public class LoadNewSceneOnTop : MonoBehaviour {

	public float length = 3.0f;
	private float startLength;
	private bool fin;
	private float fullVolume;


	// Use this for initialization
	void Start () {
		fullVolume = GetComponent<AudioSource>().volume;
		startLength = length;
	}
	
	// Update is called once per frame
	void Update () {
		if (length > 0.0f) {
			length -= Time.deltaTime;
			// Volume rises linearly from 0 to the starting volume; with length 3, after 1.5 s it
			// is half. A length of 0 or less at start skips this branch, so startLength is not
			// used as a zero divisor.
			GetComponent<AudioSource>().volume = (1 - length / startLength) * fullVolume;
			}
		else {
			// fin makes the load happen once; after it, Update does nothing more.
			if (!fin) {
				GameObject.DontDestroyOnLoad (gameObject);
				Application.LoadLevel("Intro");
				fin = true;
				GetComponent<AudioSource>().volume = fullVolume;
				
			}
				
		}
	}
}
