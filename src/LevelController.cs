using UnityEngine;

public class LevelController : MonoBehaviour {

	float tiltAroundX;
	float tiltAroundZ;

	float calibrateX;
	float calibrateZ;

	float clampDegrees = 35;//Value used as maximum level tilt

	float speedOfRotation = 2f;


	Transform gameOverlord;

	// Use this for initialization
	void Start () {
		GameObject gameOL = GameObject.Find ("Game Controller");
		gameOverlord = gameOL.transform;

		// The tilt held at level start becomes neutral, so the device posture at that moment
		// counts as flat.
		calibrate ();

		gameOverlord.GetComponent<GameController>().setGameState(3);
	}

	void FixedUpdate () {
		//For Mobile platform input
		if (Application.isMobilePlatform) {

			// Accelerometer z tilts about X and x tilts about Z. An offset of 0.5 g from
			// calibration gives 17.5 degrees, and a full 1 g gives the 35 degree maximum.
			tiltAroundX = (Input.acceleration.z-calibrateZ) * clampDegrees;
			tiltAroundZ = (Input.acceleration.x-calibrateX) * clampDegrees;
		
			Quaternion target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);
			//Smooths "landing" from tilt.
			transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime);

			//For desktop mouse control
		} else if (Input.GetButton("Submit")){//Give game the ability to accelerate/spin faster
			
			tiltAroundZ = Input.GetAxis ("Mouse X") * clampDegrees;
			tiltAroundX = -Input.GetAxis ("Mouse Y") * clampDegrees;

			Quaternion target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);
			//Smooths "landing" from tilt.
			transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime);

		} else {//Desktop/Standard Controller

			//Desktop standard input uses a.x - d.x to control the level and w.z - s.z.  Created in the input menu!

			tiltAroundZ = Input.GetAxis ("Horizontal") * clampDegrees;
			tiltAroundX = -Input.GetAxis ("Vertical") * clampDegrees;

			Quaternion target = Quaternion.Euler (tiltAroundX, 0, tiltAroundZ);
			//Smooths "landing" from tilt.
			transform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime*speedOfRotation);

		}
	}

	public void calibrate(){
		calibrateX = Input.acceleration.x;
		calibrateZ = Input.acceleration.z;
	}



}
