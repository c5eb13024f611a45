using UnityEngine;

public class CameraController : MonoBehaviour {

	private GameObject thePlayer;

	// Use this for initialization
	void Start () {
		thePlayer = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 cameraPosition = new Vector3();

		// The camera sits 7.5 units above and 5 units along +z from the ball, rebuilt every frame,
		// so it follows without lag.
		cameraPosition.x = thePlayer.transform.position.x;
		cameraPosition.y = thePlayer.transform.position.y + 7.5f;
		cameraPosition.z = thePlayer.transform.position.z + 5f;

		transform.position = cameraPosition;

		transform.LookAt(thePlayer.transform);
	}
}
