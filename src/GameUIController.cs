using UnityEngine;

public class GameUIController : MonoBehaviour {

	private Transform gameOverlord;
	private Transform levelOverlord;

	// Use this for initialization
	void Start () {
		GameObject gameOL = GameObject.Find ("Game Controller");
		gameOverlord = gameOL.transform;
		GameObject levelOL = GameObject.Find ("Level Geometry");
		levelOverlord = levelOL.transform;
		// Recalibrate only matters for accelerometer input, so it is hidden off mobile. Find
		// cannot see inactive objects, so the button must start active.
		if(!Application.isMobilePlatform){
			//if it is not a mobile app it will hide the calibrate button
			GameObject.Find("Recalibrate").SetActive(false);
		}
	}
		
	public void unpauseButton(){
		gameOverlord.GetComponent<GameController> ().unpauseGame ();
	}

	public void backToMenuButton(){
		gameOverlord.GetComponent<GameController> ().backToMenu ();
	}

	public void calibrateButton(){
		levelOverlord.GetComponent<LevelController> ().calibrate ();
	}





}
