using UnityEngine;

public class PlayerController : MonoBehaviour {

	private Transform startPoint;
	private Vector3 defaultGravity;

	private Transform gameOverlord;
	public AudioClip ballOut;

	// Use this for initialization
	void Start () {
		GameObject gameOL = GameObject.Find ("Game Controller");
		gameOverlord = gameOL.transform;
		GameObject startPos = GameObject.Find ("Start Point");
		startPoint = startPos.transform;
		// Gravity is recorded at spawn, turned back down if the ball spawns while it is reversed.
		defaultGravity = Physics.gravity.y > 0 ? -Physics.gravity : Physics.gravity;
	}
	
	// Update is called once per frame
	void Update () {

		//if player falls below threshold, reset to start position.
		Vector3 location = transform.position;
		// Beyond 50 units either way counts as out, which also covers balls thrown upward under
		// reversed gravity.
		if (location.y < -50 || location.y > 50) {
			AudioSource.PlayClipAtPoint(ballOut, Camera.main.transform.position);
			gameOverlord.GetComponent<GameController>().BallOut ();
			// Gravity is reset and velocity zeroed before moving the ball, so it does not keep
			// falling or flying after the respawn.
			Physics.gravity = defaultGravity;
			transform.GetComponent<Rigidbody> ().velocity = Vector3.zero;
			transform.position = startPoint.position;
		}
	}
}
