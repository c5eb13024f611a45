/*
 * Launches any Player-tagged collider upward with a fixed 3000 force and plays a bounce sound.
 */
using UnityEngine;

public class BouncePad : MonoBehaviour {
	public AudioClip bounce;
	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Player")) {
			AudioSource.PlayClipAtPoint(bounce, Camera.main.transform.position);
			other.GetComponent<Rigidbody> ().AddForce (Vector3.up * 3000);
		}
	}
}
