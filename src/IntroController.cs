/*
 * Runs a timed intro sequence that shows the logo canvas and then the credits canvas, each for
 * just over 1.5 seconds, and then loads the main menu scene. Update drives a small state machine.
 * Its state begins at startup, the enum's default, because nothing assigns it before the first
 * frame.
 */
using UnityEngine;

public class IntroController : MonoBehaviour {

	enum IntroState{
			startup,
			logoSixFPS,
			credits,
			end
		}

	private IntroState currentState;
	private Transform logoSixFPSCanvas;
	private Transform creditsCanvas;

	private float timer;
	private float secondsToDisplay = 1.5f;

	// Use this for initialization
	void Start () {
		logoSixFPSCanvas = GameObject.Find ("Canvas_tellalia").transform;
		logoSixFPSCanvas.gameObject.SetActive(false);

		creditsCanvas = GameObject.Find ("Canvas_credits").transform;
		creditsCanvas.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		switch(currentState){
			case IntroState.startup:
				// This records when the logo appears, and each later state measures its display
				// time from this point.
				timer = Time.time;
				logoSixFPSCanvas.gameObject.SetActive(true);
				currentState = IntroState.logoSixFPS;
			break;
			case IntroState.logoSixFPS:
				if(Time.time > timer + secondsToDisplay){
					logoSixFPSCanvas.gameObject.SetActive(false);
					timer = Time.time;
					creditsCanvas.gameObject.SetActive(true);
					currentState = IntroState.credits;
				}
				break;
			case IntroState.credits:
				if(Time.time > timer + secondsToDisplay){
					creditsCanvas.gameObject.SetActive(false);
					currentState = IntroState.end;
				}
				break;
			case IntroState.end:
				// The end state is never left, so LoadLevel is requested on every frame until the
				// scene changes.
				Application.LoadLevel("Main Menu");
				break;
			
		}
	}
}
