using UnityEngine;

public class PlatformRotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Turns 20 degrees per second about local z, independent of frame rate.
		transform.Rotate (Vector3.forward, (Time.deltaTime * 20));
	}
}
