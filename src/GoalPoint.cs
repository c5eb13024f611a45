/*
 * When a Player-tagged collider enters this trigger, it plays a goal sound and asks the
 * GameController to end the level and load the next one.
 */
using UnityEngine;

public class GoalPoint : MonoBehaviour {

	private Transform gameOverlord;
	public AudioClip goalHitSound;

	// Use this for initialization
	void Start () {
		// The object named Game Controller must exist when Start runs.
		GameObject gameOL = GameObject.Find ("Game Controller");
		gameOverlord = gameOL.transform;
	}

	/*
	* Sends us to next level
	*/
	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Player")) {
			AudioSource.PlayClipAtPoint(goalHitSound, Camera.main.transform.position);
			gameOverlord.GetComponent<GameController>().hitGoal ();
		}
	}
}
