using UnityEngine;

public class PlatformMover : MonoBehaviour {

	private float positionCounter;
	private float currentPosition;

	// Update is called once per frame
	void Update () {

		//Moves the platform back and forth using the sin (wave function).....rather fun.
		currentPosition = 5 * Mathf.Sin (positionCounter * Mathf.PI);

		positionCounter = positionCounter + .001f; 

		if (positionCounter >= 2.0f) {
			positionCounter = 0f; //reset for another sin wave 
		}

		//access the position from within the script and feed the motion through the transform. Y and Z stay the same.
		transform.position = new Vector3(currentPosition,transform.position.y,transform.position.z);


	}
}
