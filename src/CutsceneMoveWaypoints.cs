/*
 * Plays a scripted walk. Enter and exit events record which listed characters stand inside the
 * trigger, matched by object name. Once all of them are inside, cutsceneTriggered is set, and
 * nothing here clears it. Update then drives animatedCharacter through the waypoints in order,
 * holding it at each one for that waypoint's waiting time. It moves either by rigidbody force
 * along its facing or by direct MoveTowards steps.
 */
using UnityEngine;

public class CutsceneMoveWaypoints : MonoBehaviour {
	
	public Transform[] waypoints;
	public float[] waitingTimes;
	public Transform animatedCharacter;
	
	public bool rotateFollowTransformRotate;
	
	public bool useRigidbodyAnimation = true;
	public bool rotateAnimations = true;
	
	public Transform[] detectionCharacters;
	public Transform[] detectedCharacters;
	
	public float characterSpeed;
	public float characterRotationSpeed;
	
	public bool isEnabled = true;
	
	
	int currentWaypoint;
	bool cutsceneTriggered;
	float cutsceneTime;
	
	void Awake ()
	{
		currentWaypoint = 0;
		cutsceneTime = 0;
		// Slot i of detectedCharacters holds detectionCharacters[i] while that character is inside
		// the trigger, and null otherwise.
		detectedCharacters = new Transform[detectionCharacters.Length];
	}
	
	void OnTriggerEnter ( Collider other )
	{
		if (isEnabled)
		{
			// detected is the slot already holding this collider's name; detection is the listed
			// character it matches. -1 means no match.
			int detected = -1;
			int detection = -1;
			
			for (int i = 0; i < detectionCharacters.Length; i++)
			{
				if (detectedCharacters[i])
					if (other.name.Equals(detectedCharacters[i].name))
						detected = i;
				
				if (other.name.Equals(detectionCharacters[i].name))
					detection = i;
			}
			
			// Only a listed character that is not yet recorded fills its slot, so a repeated enter
			// adds nothing.
			if (detected < 0 && detection >= 0)
				detectedCharacters[detection] = detectionCharacters[detection];
			
			// Counts the filled slots. With an empty detection list, 0 equals the length 0, so any
			// collider entering starts the cutscene.
			int detectedTimes = 0;
			for (int i = 0; i < detectedCharacters.Length; i++)
				if (detectedCharacters[i])
					if (detectedCharacters[i].Equals(detectionCharacters[i]))
						detectedTimes++;
	
			// if do get detected, then cutsceneTriggered = true
			if (detectedTimes == detectionCharacters.Length)
			{
				cutsceneTriggered = true;
			}

		}
	}
	
	void OnTriggerExit ( Collider other )
	{
		if (isEnabled)
		{
			for (int i = 0; i < detectedCharacters.Length; i++)
				if (detectedCharacters[i])
					if (other.name.Equals(detectedCharacters[i].name))
					{
						// Clearing the slot lets a later enter fill it again. A cutscene that has
						// already started keeps running.
						detectedCharacters[i] = null;
					}
		}
	}
	
	void Update ()
	{
		if (cutsceneTriggered && isEnabled)
		{
			if (currentWaypoint < waypoints.Length)
			{
				if (rotateFollowTransformRotate)
				{
					// Turns toward the waypoint's rotation, snapping exactly once the yaw is
					// within 0.001 degrees.
					if (Mathf.Abs(animatedCharacter.rotation.eulerAngles.y - waypoints[currentWaypoint].rotation.eulerAngles.y) > 0.001f)
						animatedCharacter.rotation = Quaternion.Lerp(animatedCharacter.rotation, waypoints[currentWaypoint].rotation, characterRotationSpeed);
					else 
						animatedCharacter.rotation = waypoints[currentWaypoint].rotation;
				}
				
				// Arrival is a squared distance under 0.45 times the x scale; with scale 1 the
				// character arrives within about 0.67 units.
				if ((animatedCharacter.position - waypoints[currentWaypoint].position).sqrMagnitude > animatedCharacter.localScale.x*0.45f)
				{

					if (rotateAnimations)
					{
						animatedCharacter.rotation = Quaternion.Lerp(animatedCharacter.rotation,
							Quaternion.LookRotation(waypoints[currentWaypoint].position - animatedCharacter.position),
							characterRotationSpeed);
					}
					
					if (useRigidbodyAnimation)
					{
						// The force pushes along the current facing, so it reaches the waypoint
						// only if the rotation steers toward it.
						animatedCharacter.rigidbody.AddForce(animatedCharacter.forward * characterSpeed,ForceMode.Force);
					} else {
						animatedCharacter.position = Vector3.MoveTowards(animatedCharacter.position, waypoints[currentWaypoint].position, characterSpeed);
					}
				} else {
					if (rotateFollowTransformRotate)
					{
						// With rotateFollowTransformRotate set, the wait does not start until the
						// yaw matches.
						if (Mathf.Abs(animatedCharacter.rotation.eulerAngles.y - waypoints[currentWaypoint].rotation.eulerAngles.y) > 0.001f)
							return;
						
					}
					// waitingTimes needs an entry for each waypoint. While waiting, the character
					// is pinned to the waypoint. Once the time passes, the next waypoint begins.
					// After the last one, Update does nothing more.
					if (cutsceneTime > waitingTimes[currentWaypoint])
					{
						Debug.Log("this waypoint: " + currentWaypoint + ", next: " + (currentWaypoint+1) + "/" + waypoints.Length);
						
						currentWaypoint++;
						cutsceneTime = 0;
					} else {
						animatedCharacter.position = waypoints[currentWaypoint].position;
						animatedCharacter.rotation = waypoints[currentWaypoint].rotation;
						
						cutsceneTime += Time.deltaTime;
					}
				}
				
			}
		}
	}
}
