using UnityEngine;

public class StartPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides the child objects of the start marker so they are not visible during play.
		foreach(Transform child in transform){
			child.gameObject.SetActive(false);
		}
	}
}
