/*
 * Turns the bumper to face the object named Player every frame. When a Player-tagged collider
 * enters its trigger, the bumper plays a sound and pushes that object away from itself.
 */
using UnityEngine;

public class Bumper : MonoBehaviour {

	private GameObject thePlayer;

	public AudioClip BumperSound;

	void Start () {
		thePlayer = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(thePlayer.transform);
	}

	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Player")) {
			// grab direction data as vector
			Vector3 forceDirection = thePlayer.transform.position - transform.position;
			AudioSource.PlayClipAtPoint(BumperSound, Camera.main.transform.position);
			// The direction is not normalized, so the push grows with distance; for example,
			// centers 2 units apart give a force of 3000.
			thePlayer.GetComponent<Rigidbody> ().AddForce (forceDirection * 1500);
		}
	}
}
