/*
 * Holds the main menu's button callbacks. Each start button stores a difficulty on the
 * GameController that persists across scenes, plays a click sound and loads that mode's first
 * scene. The difficulty must be set before loading, because GameController picks each following
 * level from it when a goal is hit. Start marks the game state as menu.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {


	private Transform gameOverlord;

	public AudioClip menuClickSound;

	// Use this for initialization
	void Start () {
		GameObject gameOL = GameObject.Find ("Game Controller");
		gameOverlord = gameOL.transform;
		// Index 0 maps to GameState.menu.
		gameOverlord.GetComponent<GameController>().setGameState(0);
	}

	/*
	* Start Easy Mode
	*/
	public void startEasy(){
		gameOverlord.GetComponent<GameController> ().setGameDifficulty (0);
		AudioSource.PlayClipAtPoint(menuClickSound, Camera.main.transform.position);
		Application.LoadLevel ("E1");
	}

	/*
	* Start Medium Mode
	*/
	public void startMedium(){
		gameOverlord.GetComponent<GameController> ().setGameDifficulty (1);
		AudioSource.PlayClipAtPoint(menuClickSound, Camera.main.transform.position);
		Application.LoadLevel ("M1");
	}

	/*
	* Start Hard Mode
	*/
	public void startHard(){
		gameOverlord.GetComponent<GameController> ().setGameDifficulty (2);
		AudioSource.PlayClipAtPoint(menuClickSound, Camera.main.transform.position);
		Application.LoadLevel ("H1");
	}

	public void startTestBed(){
		// Index 3 is the undefined difficulty, so reaching a goal here returns to Main Menu.
		gameOverlord.GetComponent<GameController> ().setGameDifficulty (3);
		AudioSource.PlayClipAtPoint(menuClickSound, Camera.main.transform.position);
		Application.LoadLevel ("Testbed");
	}

	public void startUniverse(){
		gameOverlord.GetComponent<GameController> ().setGameDifficulty (4);
		AudioSource.PlayClipAtPoint(menuClickSound, Camera.main.transform.position);
		// Universe also begins at E1 but continues through all nine levels, from E1 to H3.
		Application.LoadLevel ("E1");
	}



	public void quit(){
		AudioSource.PlayClipAtPoint(menuClickSound, Camera.main.transform.position);
		Application.Quit ();
	}



}
