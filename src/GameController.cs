using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	enum GameState{
		menu,
		paused,
		intro,
		levelStarting,
		levelPlaying,
		levelEnding
	}

	enum Difficulty{
		easy,
		medium,
		hard,
		undefined,
		universe
	}

	private List<float> levelTimes = new List<float> ();
	private float totalTime;

	private string[] levelsEasy = { "E1", "E2", "E3"}; // 3 levels
	private string[] levelsMedium = { "M1","M2", "M3"};//3 medium
	private string[] levelsHard = { "H1", "H2", "H3"}; //3 hard
	private string[] levelsUniverse = { "E1", "E2", "E3", "M1", "M2", "M3", "H1", "H2", "H3"};//all

	private string currLevel;

	//game state variables
	private GameState currentState; //current game state
	private Difficulty gameDifficulty;//difficulty setting

	//UI
	private GameObject uiCanvas;
	private GameObject ballOutSprite;
	private GameObject pausedSprite;
	private GameObject pausedButton;
	private float ballOutTrans = 1f;
	private float ballOutTimer = 0f;
	private bool paused = false;

	void Start () {
		// Kept across scene loads so difficulty, current level and state survive LoadLevel; every
		// level looks it up by the name "Game Controller".
		DontDestroyOnLoad (this);
		if (Application.isMobilePlatform) {
			//Locks screen for tablet play
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
		currentState = GameState.intro;
		gameDifficulty = Difficulty.undefined;
	}

	// Update is called once per frame
	void Update () {

		if (Application.isMobilePlatform && Input.GetKeyDown(KeyCode.Escape)) {
			//Essentially allows application to be a standard "app". 
			Application.Quit();
		}

		if (Input.GetButtonDown ("Pause")){
			// Pause toggles only while playing or paused, so the menu, intro and level transitions
			// ignore the Pause button.
			if(currentState == GameState.levelPlaying || currentState == GameState.paused){
				if(!paused){
					paused = true;
					pausedButton.SetActive(true);
					pausedSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
					setGameState(1);
				} else{
					paused = false;
					pausedButton.SetActive(false);
					pausedSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
					setGameState(4);
				}
			}
		}

		//Handles the different game states
		switch(currentState){
		case GameState.intro:
			Time.timeScale = 1f;
			break;
		case GameState.menu:
			Time.timeScale = 1f;
			break;
		case GameState.paused:
			Time.timeScale = 0f;
			break;
		// UI references are looked up again on each level start because each scene brings its own
		// "Game UI"; the state then moves straight to playing.
		case GameState.levelStarting:
			Time.timeScale = 1f;
			uiCanvas = GameObject.Find ("Game UI");
			ballOutSprite = GameObject.Find ("Game UI/Ball Out");
			ballOutSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
			pausedSprite = GameObject.Find ("Game UI/Paused");
			pausedSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
			pausedButton = GameObject.Find ("Game UI/Paused Button");
			pausedButton.SetActive(false);
			currLevel = Application.loadedLevelName;
			setGameState(4);
			break;
		case GameState.levelPlaying:
			Time.timeScale = 1f;
			break;
		case GameState.levelEnding:
			Time.timeScale = 0f;
			break;
		default: 
			Debug.Log("In GameController.Update() with no valid game state.");
			break;
		}
			
		//Fades out the Ball Out pop up
		if(!Application.loadedLevelName.Equals("Intro") && !Application.loadedLevelName.Equals("Main Menu") && ballOutTimer != 0f && Time.time > (ballOutTimer + 1)){//1 second.
			//transparency code.
			ballOutTrans -= 0.005f;
			ballOutSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f, ballOutTrans);
			// Zeroing the timer stops the fade, and resetting alpha to 1 readies the next ball
			// out.
			if(ballOutTrans <= 0){
				ballOutTimer = 0;
				ballOutTrans = 1f;
			}
		}
	}

	/*
	* Call from player into here when ball will be out
	*/
	public void BallOut(){
		ballOutSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f,1f);
		// A nonzero timer is what starts the fade in Update.
		ballOutTimer = Time.time;
	}

	/***
	* Called from Goal Point when ball hits goal
	*/
	public void hitGoal (){
		setGameState (5); //level ending
		nextLevel ();

	}


	/***
	* Helper to facilitate keeping track of level times and total time
	*/
	public void addTime(float levelTime){
		levelTimes.Add (levelTime);
		totalTime += levelTime;
	}

	public void unpauseGame(){
		paused = false;
		pausedButton.SetActive(false);
		pausedSprite.transform.GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
		setGameState(4);
	}

	/***
	* Public setter function that can be called from other methods and allows for ease of switching
	* to the next level.
	*/
	public void setGameState(int gameStateIndex){
		// The index follows the GameState declaration order: 0 menu, 1 paused, 2 intro, 3
		// levelStarting, 4 levelPlaying, 5 levelEnding. Other values only log and leave the state
		// as it was.
		switch(gameStateIndex){
		case 0:
			currentState = GameState.menu;
			break;
		case 1:
			currentState = GameState.paused;
			break;
		case 2:
			currentState = GameState.intro; 
			break;
		case 3:
			currentState = GameState.levelStarting;
			break;
		case 4:
			currentState = GameState.levelPlaying;
			break;
		case 5:
			currentState = GameState.levelEnding;
			break;
		default:
			Debug.Log ("GameController.setGameState Error: Invalid State Index");
			break;
		}

	}

	/***
	* Public setter function to be called after selecting the game difficulty. Used later in the 
	* getNextLevel() function so that the game switches between levels based on difficulty.
	*/
	public void setGameDifficulty(int gameDifficultyIndex){
		// The index follows Difficulty order: 0 easy, 1 medium, 2 hard, 3 undefined, 4 universe.
		switch(gameDifficultyIndex){
		case 0:
			gameDifficulty = Difficulty.easy;
			break;
		case 1:
			gameDifficulty = Difficulty.medium;
			break;
		case 2:
			gameDifficulty = Difficulty.hard;
			break;
		case 3:
			gameDifficulty = Difficulty.undefined;
			break;
		case 4:
			gameDifficulty = Difficulty.universe;
			break;
		default: 
			Debug.Log ("GameController.setDifficultyState Error: Invalid State Index");
			break;
		}
	}

	/***
	* Rather self explanatory...gets the next level by calling the method and then 
	* goes directly to that level in the Application's loader.
	*/
	void nextLevel(){
		// levelEnding sets timeScale to 0, and the new level's LevelController moves it back to
		// levelStarting.
		setGameState (5);
		Application.LoadLevel (getNextLevel ());
	}

	public void backToMenu(){
		paused = false;
		setGameState(5);
		Application.LoadLevel ("Main Menu");
	}

	/***
	* Helper method that returns the next level based on  difficulty
	*/
	string getNextLevel(){
		// Anything not followed by another entry in the list, including the last level or an
		// unknown name, returns the Main Menu. For example H3 on hard returns the menu, while H3
		// after E1..M3 in universe mode ends that run.
		string nextLevel = "Main Menu";//default
		switch (gameDifficulty) {
		case Difficulty.easy:
			for (int i = 0; i < levelsEasy.Length; i++) {
				if(levelsEasy [i].Equals (currLevel) && i < (levelsEasy.Length - 1)) {
					nextLevel = levelsEasy [i + 1];
				} 
			}
			break;
		case Difficulty.medium:
			for (int i = 0; i < levelsMedium.Length; i++) {
				if(levelsMedium [i].Equals (currLevel) && i < (levelsMedium.Length - 1)) {
					nextLevel = levelsMedium [i + 1];
				} 
			}
			break;
		case Difficulty.hard:
			for (int i = 0; i < levelsHard.Length; i++) {
				if(levelsHard [i].Equals (currLevel) && i < (levelsHard.Length - 1)) {
					nextLevel = levelsHard [i + 1];
				} 
			}
			break;
		case Difficulty.undefined:
			nextLevel = "Main Menu"; 
			break;
		case Difficulty.universe:
			for (int i = 0; i < levelsUniverse.Length; i++) {
				if(levelsUniverse [i].Equals (currLevel) && i < (levelsUniverse.Length - 1)) {
					nextLevel = levelsUniverse [i + 1];
				} 
			}
			break;
		default: 
			Debug.Log ("In getNextLevel() with no valid game state. Returning to Main Menu.");
			break;
		}
		return nextLevel;
	}
}
