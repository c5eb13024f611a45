/*
 * Reverses the global gravity vector each time a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class Trigger_ReverseGravity : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Player")) {
			Physics.gravity = -Physics.gravity;
		}
	}
}
