using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	/// <summary>
	/// Main Operating Variables
	/// </summary>
	public List<GameObject> allFloors = new List<GameObject> ();
	public GameObject[] players;
	public GameObject[] levels_0_to_100;

	/// <summary>
	/// GameObject Variables
	/// </summary>
	public GameObject MainCamera, secondaryCamera;
	public GameObject MainMenu,GamePlaySece;
	public GameObject Camera_Mode_Change_Button;
	public GameObject supporter;
	public GameObject starting_Point,playerResseter,playerNewLifeViewer,gamePlayBgSound,playerSupporterInEmptyHoles;
	public GameObject youWonPanel,youLostPanel,sureToQuitPanel, how_To_Play_Panel, about_Me_Panel,
	start_Game_Panel,gamePlayFunctionsPanel,screenSpaceBackground,forToastMessage,settings_GamePlayFunctionsPanel,TNT_Cube,GPS_UFO;

	/// <summary>
	/// Audio Clips Variables
	/// </summary>
	public AudioClip gamePlayBG_AudioClip, mainMenuBG_AudioClip;
	private AudioSource ads;

	/// <summary>
	/// Particles For "You Won" Situation
	/// </summary>
	public ParticleSystem youWon_Particle_System;

	/// <summary>
	/// Sprites used in this game
	/// </summary>
	public Sprite[] sprite_For_Screen_Space_Bg;

	/// <summary>
	/// BOOL Variables
	/// </summary>
	public bool playerDropped;
	public bool playerCantBeDestroyed;
	public bool soundOn;
	public bool musicOn;
	public bool vibrateOn;
	public bool keepPlayerFixed;
	public bool playerWon;
	public bool TNT_Cube_Activated,GPS_UFO_Activated;
	public bool playWithKeyBoard;
	public bool playModeHorizontal = true;
	public bool increaseEarnedBalls;
	private bool playerNewLifeViewerFollower = false;

	/// <summary>
	/// Corresponding script and image of toggle buttons Variables
	/// </summary>
	public Button[] soundToggle, musicToggle;
	public Button playWithKeyboard_Button;
	public Text[] randomTextureOnOff_Text,noOfPlayerLeftText;
	public Text timeTakenInCurrentLevelText,toastMessageText;
	public Image[] horizontalRightWrongImage, verticalRightWrongImage;
	public Sprite soundOnSprite,soundOffSprite,musicOnSprite,musicOffSprite,
	rightMark_ForDeviceOrientation,wrongMark_ForDeviceOrientation;

	/// <summary>
	/// Scripts Variables
	/// </summary>
	private SavingGameData savingGameData;
	private TextureControlling textureControlling;
	private Lock_Unlock_Management lockUnlockManagement;
	private CameraShake cameraShake;
	private UnityAds_ByMe unityAds_byMe;

	/// <summary>
	/// Share Message Variables
	/// </summary>
	public string subject, body;

	/// <summary>
	/// Slider Variables
	/// </summary>
	public Slider vibrationValueSlider_gamePlay, vibrationValueSlider_mainMenu,
	playerMoveSpeedSlider_gamePlay, playerMoveSpeedSlider_mainMenu;

	/// <summary>
	/// Material Variables
	/// </summary>
	public Material playerMaterial, floorMaterial, mazeMaterial, compassStarMaterial;

	/// <summary>
	/// Number Variables
	/// </summary>
	public float vibrationIntensityFloat;
	public float startUpTime, timeTakenInCurrentLevel_float;
	public long vibrationIntensityLong, timeTakenInCurrentLevel_Long;
	public int playerMoveSpeed;
	public int cameraPos_Num;
	public int currentLevel;
	public int advertismentCount = 1;
    public Vector3 playerCurrentPosition;
	public float toastMessageDeactivateTime = 2;

    void Start () {

        toControllEscape = 0;

        subject = "3D Teeter Pro";
		body = "You Missed It. Play This Awesome Game. \n Get It here... \n https://play.google.com/store/apps/details?id=com.example.teeterpro3d";

		///Populating "allFloors" list  
		/// ///
		allFloors.AddRange (GameObject.FindGameObjectsWithTag ("Floor_Board"));

		//Here we are making player fixed at its place. because player is falling on Horizontal play mode in start,when game starts//
		///
		keepPlayerFixed = true;

		/// This function makes things normal if game open menually
		/// otherwise it makes everything as by saved data, when this script runs on start.
		///
		ToBeCalledOnStartToMakeEverythingNormal ();

		////Here we are initializing andrid commons. you projec name can be differnt///
		CodX.Android.AndroidCommons.Init ();
	}

	void Update () {

		///To keep screen on
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		ControllingEscapeButton_byUpdate ();

		CameraPositionControll_byUpdate ();

		keepPlayerFixedForAWhile_byUpdate ();

		Controll_The_Leveles_byUpdate();

		PlayerNewLifeViewerFollowPlayer_byUpdate ();

		No_Of_PlayerLeftText_by_Update (noOfPlayerLeftText);

        if (Input.GetKeyDown (KeyCode.V)) {

            ///Load Level again after ++Build setting Index
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }


    }

    #region UserDefine Functions


    /// <summary>
    /// Controlling the "Escape" button if clicked
    /// </summary>

    public int toControllEscape;
	public void ControllingEscapeButton_byUpdate () {
		////If we press Esc from Operating system////
		if (Input.GetKeyDown (KeyCode.Escape)) {

			// toControllEscape is a menu-state code read on every Escape press: 0 main menu, 1
			// quit dialog open, 2 how-to-play open, 3 about open, 5 playing, 6 in-game pause panel
			// open, 7 level select before Start Game, 8 settings open. Any new panel that sets a
			// code must get a branch here, or Escape does nothing on it.
			if (toControllEscape == 0) {
				sureToQuitPanel.SetActive (true);
				ChangingScreenSpaceBackgroundTexture ();
				toControllEscape = 1;
			}
			else if (toControllEscape == 1) {
				SureToQuit_No ();
			}
			else if (toControllEscape == 2) {
				how_To_Play_Panel.SetActive (false);
				screenSpaceBackground.SetActive (false);
				toControllEscape = 0;
			}
			else if (toControllEscape == 3) {
				about_Me_Panel.SetActive (false);
				screenSpaceBackground.SetActive (false);
				toControllEscape = 0;
			}
			else if (toControllEscape == 4) {
			}
			else if (toControllEscape == 5) {
				// Codes 5 and 6 toggle into each other, so repeated Escape presses pause and
				// resume play, freezing the ball and swapping the music each time.
				gamePlayFunctionsPanel.SetActive (true);
				toControllEscape = 6;
				keepPlayerFixed = true;
				ads.clip = mainMenuBG_AudioClip;
				ads.Play ();
			}
			else if (toControllEscape == 6) {
				gamePlayFunctionsPanel.SetActive (false);
				toControllEscape = 5;
				keepPlayerFixed = false;
				ads.clip = gamePlayBG_AudioClip;
				ads.Play ();
			}
			else if (toControllEscape == 7) {
				Home ();
				ads.clip = mainMenuBG_AudioClip;
				ads.Play ();
			}
			else if (toControllEscape == 8) {
				screenSpaceBackground.SetActive (false);
				settings_GamePlayFunctionsPanel.SetActive (false);
				toControllEscape = 0;
			}
			else if (toControllEscape == 99) {
				return;
			}
		}
	}

	/// <summary>
	/// Camera position controll by Update
	/// </summary>
	public void CameraPositionControll_byUpdate() {
		// Camera modes 2 and 3 follow the ball, so they are reapplied every frame here; modes 0
		// and 1 are fixed views set once by ControllCameraPositions. Following stops while
		// playerDropped is set, leaving the camera where the ball fell.
		if (cameraPos_Num == 2 && playerDropped != true) {
			MainCamera.transform.position = new Vector3 (players [0].transform.position.x,(players[0].transform.position.y+1f), players [0].transform.position.z);
			MainCamera.transform.rotation = Quaternion.Euler (new Vector3 (90, 0, 0));
			MainCamera.GetComponent<Camera> ().orthographic = false;
			MainCamera.GetComponent<Camera> ().fieldOfView = 60;
		}
		if ( cameraPos_Num == 3 && playerDropped != true) {
			MainCamera.transform.position = new Vector3 (players [0].transform.position.x,(players [0].transform.position.y+1.5f),(players [0].transform.position.z+-1.02f));
			// This pitch is 52.76 while ControllCameraPositions uses 52.67 for the same mode, so
			// the first frame after switching views differs slightly from the following frames.
			MainCamera.transform.rotation = Quaternion.Euler (new Vector3 (52.76f,0, 0));
			MainCamera.GetComponent<Camera> ().orthographic = false;
			MainCamera.GetComponent<Camera> ().fieldOfView = 60;
			secondaryCamera.transform.rotation = Quaternion.Euler (new Vector3 (90,0,0));
		}
	}

	/// <summary>
	/// This function fixes the player at  starting position by update if it is switched on
	/// </summary>
	public void keepPlayerFixedForAWhile_byUpdate() {
		// While keepPlayerFixed is set, every ball's velocity is zeroed each frame, so the ball
		// cannot roll away; constraints are reset to None, so rotation stays free.
		if (keepPlayerFixed == true) {
			foreach (GameObject player in players) {
				player.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			}
		}
		else {
			return;
		}
	}
	IEnumerator UnFixPlayerPos () {
		///Unfixed player after sometim by calling this function////
		yield return new WaitForSeconds (1f);
		// A win inside the one-second wait keeps the ball frozen instead of releasing it onto the
		// win panel.
		if (playerWon != true) {
			keepPlayerFixed = false;
		}
		StopCoroutine("UnFixPlayerPos");
	}

	/// <summary>
	/// Calculating and displaying time taken in current level
	/// </summary>
	public void DisplayingTimeTaken () {
		// Both times are Time.time values in seconds, and the cast truncates: started at 3.2 and
		// won at 15.9 gives 12 secs.
		timeTakenInCurrentLevel_Long = (long) (timeTakenInCurrentLevel_float - startUpTime);
		timeTakenInCurrentLevelText.text = "You won in "+timeTakenInCurrentLevel_Long + " Secs in this try.";
	}

	/// <summary>
	/// Controll camera positions
	/// </summary>
	public void ControllCameraPositions () {

		// cameraPos_Num is incremented before it is read, so to land on a given view a caller sets
		// it one below: Home sets -1 to get view 0. Views cycle 0, 1, 2, 3 and then back to 0.
		cameraPos_Num++;

		if (cameraPos_Num == 0) {
			MainCamera.transform.position = new Vector3 (0, 2.4f, -1.48f);
			MainCamera.transform.rotation = Quaternion.Euler (new Vector3 (54.3f, 0, 0));
			MainCamera.GetComponent<Camera> ().orthographic = false;
			MainCamera.GetComponent<Camera> ().fieldOfView = 60;
			secondaryCamera.SetActive (false);
		}

		else if (cameraPos_Num == 1) {
			MainCamera.transform.position = new Vector3 (0, 3.98f, 0);
			MainCamera.transform.rotation = Quaternion.Euler (new Vector3 (90, 0, 0));
			MainCamera.GetComponent<Camera> ().orthographic = false;
			MainCamera.GetComponent<Camera> ().fieldOfView = 30;
			MainCamera.GetComponent<Camera> ().orthographicSize = 1.15f;
			secondaryCamera.SetActive (false);
		}
	
		else if ( cameraPos_Num == 2 ) {
			// With the ball already fallen, modes 2 and 3 change nothing, not even the secondary
			// camera, so the previous view stays on screen.
			if (playerDropped != true) {
				MainCamera.transform.position = new Vector3 (players [0].transform.position.x,(players[0].transform.position.y+1f), players [0].transform.position.z);
				MainCamera.transform.rotation = Quaternion.Euler (new Vector3 (90, 0, 0));
				MainCamera.GetComponent<Camera> ().orthographic = false;
				MainCamera.GetComponent<Camera> ().fieldOfView = 60;
				secondaryCamera.SetActive (true);
			}
		}

		else if ( cameraPos_Num == 3 ) {
			if (playerDropped != true) {
				MainCamera.transform.position = new Vector3 (players [0].transform.position.x,(players [0].transform.position.y+1.5f),(players [0].transform.position.z+-1.02f));
				MainCamera.transform.rotation = Quaternion.Euler (new Vector3 (52.67f,0, 0));
				MainCamera.GetComponent<Camera> ().orthographic = false;
				MainCamera.GetComponent<Camera> ().fieldOfView = 60;
				secondaryCamera.SetActive (true);
			}
		}
		else if ( cameraPos_Num > 3) {

			///Resetting cameraPos_Num to -1, so the call below increments it to view 0
			cameraPos_Num = -1;
			ControllCameraPositions ();
		}
	}

	/// <summary>
	/// Clicking on "Start Game" to start game operation
	/// </summary>
	public void Start_Game () {

		start_Game_Panel.SetActive (false);
		// The level timer starts here, when Start Game is pressed, not when the level is picked;
		// DisplayingTimeTaken subtracts this value.
		startUpTime = Time.time;
		toControllEscape = 5;
		youWonPanel.SetActive (false);
		youLostPanel.SetActive (false);
		gamePlayFunctionsPanel.SetActive (false);
		playerDropped = false;
		playerWon = false;
		players [0].GetComponent<SphereCollider> ().isTrigger = false;//Player
		foreach (GameObject floor in allFloors) {
			floor.GetComponent<BoxCollider> ().isTrigger = false;//floors
		}

		//Here we are setting player new starting position//
		FindStartingPositionAndSetPlayerPosition();

		//Here we are making player fixed during switching its gravity//
		//
		keepPlayerFixed = true;

		//Be calling this corutine if keepPlayerFixed= true
		StartCoroutine ("UnFixPlayerPos");

		//Activate Players[0]
		//
		players [0].SetActive (true);

		//Adding BG music//
		ads.clip = gamePlayBG_AudioClip;
		ads.Play ();

		//creating locks
		//
		lockUnlockManagement.Reset_Locks_Sprites ();
	}

	public void Start_Level_NextLevelSelect () {
		// 99 is treated as the last level, which matches an array of 100 levels, index 0 to 99.
		if (currentLevel == 99) {
			ToastMessageActivate ("This Level Is The Last Level. More Levels Will Be Added Soon.",2f);
			return;
		}

		// Levels past maxWonLevelNum are locked, and Controll_The_Leveles_byUpdate clamps to this
		// bound each frame anyway.
		if (currentLevel == savingGameData.maxWonLevelNum) {
			ToastMessageActivate ("Win This Level To Play Next Interesting Level.",2f);
			return;
		}
		currentLevel++;

		toControllEscape = 7;
		Deactivate_And_Reset_Somethings ();
		lockUnlockManagement.Reset_Locks_Sprites ();
		// On level select the ball is hidden until Start Game makes it active again.
		players [0].SetActive (false);
	}

	public void Start_Level_PreviousLevelSelect () {
		if (currentLevel == 0) {
			ToastMessageActivate ("This is the begining Level",2f);
			return;
		}

		currentLevel--;

		toControllEscape = 7;
		Deactivate_And_Reset_Somethings ();
		lockUnlockManagement.Reset_Locks_Sprites ();
		players [0].SetActive (false);
	}


	public void Play() {

		//Activating panel//
		start_Game_Panel.SetActive (true);

		MainMenu.SetActive (false);
		GamePlaySece.SetActive (true);
		toControllEscape = 7;
		Camera_Mode_Change_Button.SetActive (true);

		//Controlling Camera Position
		ControllCameraPositions ();

		//Main Camera starting position here
		cameraPos_Num = 1;

		//Here we are setting player new starting position//
		FindStartingPositionAndSetPlayerPosition();

		//Here we are making player fixed during switching its gravity//
		//
		keepPlayerFixed = true;

		//Here we are setting playingLevel according to max won level//
		currentLevel = savingGameData.maxWonLevelNum;
	}

	//Changes Random Textures Hear//
	public void RandomTextureOnOff()  {

		//When we click this button//
		if (savingGameData.randomTextureOn == true) {
			savingGameData.randomTextureOn = false;

			foreach (Text text in randomTextureOnOff_Text) {
				//Then text will be "Random Texture Off" and will get saved//
				text.text = "Random Texture Off";
			}
		}

		//When we click again that button//
		else if (savingGameData.randomTextureOn == false) {
			savingGameData.randomTextureOn = true;

			foreach (Text text in randomTextureOnOff_Text) {
				//Then text will be "Random Texture On" and will get saved//
				text.text = "Random Texture ON";
			}
		}
		//Here saved data will get saved//
		savingGameData.SaveData ();
	}

	public void QuitGame() {

		//Activating quitting panel,when clicking button from home//
		sureToQuitPanel.SetActive (true);
		ChangingScreenSpaceBackgroundTexture ();
		toControllEscape = 1;
	}

	public void SureToQuit_Yes() {
		//Saving data on quit//
		savingGameData.SaveData ();
		//Exiting game//
		Application.Quit ();
	}

	public void SureToQuit_No () {
		sureToQuitPanel.SetActive (false);
		screenSpaceBackground.SetActive (false);
		toControllEscape = 0;
	}

	public void EarnBalls () {
	}

	public void SoundToggle() {

		if (savingGameData.soundOn == true) {
			foreach (Button toggleButton in soundToggle) {
				//Mute
				if (toggleButton != null) {
					toggleButton.GetComponent<Image>().sprite = soundOffSprite;
				}
				// This assignment is inside the loop, so with an empty soundToggle array the flag
				// is never flipped, while AudioListener.pause still changes below.
				savingGameData.soundOn = false;
			}

			//Pause audio
			AudioListener.pause = true;
		}
		else if (savingGameData.soundOn == false) {

			foreach (Button toggleButton in soundToggle) {
				//Turn On
				if (toggleButton != null) {
					toggleButton.GetComponent<Image>().sprite = soundOnSprite;
				}
				savingGameData.soundOn = true;
			}

			//Unpause
			AudioListener.pause = false;
		}
		soundOn = savingGameData.soundOn;
	}

	public void MusicToggle() {

		if (savingGameData.musicOn == true) {
			foreach (Button toggleButton in musicToggle) {
				//Mute
				if (toggleButton != null) {
					toggleButton.GetComponent<Image>().sprite = musicOffSprite;
				}
				// As in SoundToggle, the flag only changes if musicToggle has at least one entry.
				savingGameData.musicOn = false;
			}

			//Deactivate all music when gameManagement object is in the scene
			gamePlayBgSound.SetActive (false);
		}
		else if (savingGameData.musicOn == false) {

			foreach (Button toggleButton in musicToggle) {
				//Turn On
				if (toggleButton != null) {
					toggleButton.GetComponent<Image>().sprite = musicOnSprite;
				}
				savingGameData.musicOn = true;
			}

			//Unpause
			gamePlayBgSound.SetActive (true);
		}
		musicOn = savingGameData.musicOn;
	}

	/// <summary>
	/// Clicking toggle button to make Horizontal_PlayMode on
	/// </summary>
	public void Horizontal_Play_Mode () {
		savingGameData.playModeHorizontal = true;
		foreach(Image horizontal_RightWrong in horizontalRightWrongImage){
			horizontal_RightWrong.sprite = rightMark_ForDeviceOrientation;
		}

		foreach(Image vertical_RightWrong in verticalRightWrongImage){
			vertical_RightWrong.sprite = wrongMark_ForDeviceOrientation;
		}
	}

	/// <summary>
	/// Clicking toggle button to make Vertical_PlayMode on
	/// </summary>
	public void Vertical_Play_Mode () {
		savingGameData.playModeHorizontal = false;
		foreach(Image horizontal_RightWrong in horizontalRightWrongImage){
			horizontal_RightWrong.sprite = wrongMark_ForDeviceOrientation;
		}
		foreach(Image vertical_RightWrong in verticalRightWrongImage){
			vertical_RightWrong.sprite = rightMark_ForDeviceOrientation;
		}
	}



	public void How_To_Play () {
		how_To_Play_Panel.SetActive (true);
		ChangingScreenSpaceBackgroundTexture ();
		toControllEscape = 2;
	}
	public void More_Games () {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Developer");
	}
	public void Rate_the_Game () {
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.teeterpro3d");
	}
	public void ShareTheGame () {

		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_SUBJECT"),subject);
		intentObject.Call<AndroidJavaObject>("putExtra",intentClass.GetStatic<string>("EXTRA_TEXT"),body);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}

	public void About_Developer () {
		about_Me_Panel.SetActive (true);
		ChangingScreenSpaceBackgroundTexture ();
		toControllEscape = 3;
	}

	public void Settings () {
		screenSpaceBackground.SetActive (true);
		settings_GamePlayFunctionsPanel.SetActive (true);
		toControllEscape = 8;
	}

	public void PlayWithKeyboard () {
		if (savingGameData.playWithKeyboard != true) {
			savingGameData.playWithKeyboard = true;
			playWithKeyboard_Button.GetComponent<Image> ().sprite = rightMark_ForDeviceOrientation;
		} else if (savingGameData.playWithKeyboard == true) {
			savingGameData.playWithKeyboard = false;
			playWithKeyboard_Button.GetComponent<Image> ().sprite = wrongMark_ForDeviceOrientation;
		}
	}

    public static int indexOfNextStep = 0;

    /// <summary>
    /// Controlling levels by Update function
    /// </summary>
    public void Controll_The_Leveles_byUpdate() {

		//Make the currentLevel stay between 0 and unlocked levels, within the levels array.
        currentLevel = Mathf.Clamp (currentLevel, 0, Mathf.Min (savingGameData.maxWonLevelNum, levels_0_to_100.Length - 1));

		//Activate level and deactivate rest in this loop//
		//
		for (int index = 0; index < levels_0_to_100.Length; index++) {
			if (index == currentLevel) {
				levels_0_to_100 [index].SetActive (true);
			} else if (index != currentLevel) {
				levels_0_to_100 [index].SetActive (false);
			}
		}
       

        // Levels 24 and 33 set a special condition on Player_Resseter. Nothing here clears it on
        // other levels, so the value stays after leaving those levels.
        if (currentLevel == 24) {
			playerResseter.GetComponent<Player_Resseter> ().specialLevelCondition = 24;
		}
        if (currentLevel == 33) {
            playerResseter.GetComponent<Player_Resseter>().specialLevelCondition = 33;
        }
    }


	public void PreviousLevelSelect () {
		if (currentLevel == 0) {
			ToastMessageActivate ("This is the begining Level.",2f);
			return;
		}

		currentLevel--;
		startUpTime = Time.time;
		toControllEscape = 5;
		youWonPanel.SetActive (false);
		youLostPanel.SetActive (false);
		gamePlayFunctionsPanel.SetActive (false);
		playerDropped = false;
		playerWon = false;
		players [0].GetComponent<SphereCollider> ().isTrigger = false;//Player
		foreach (GameObject floor in allFloors) {
			floor.GetComponent<BoxCollider> ().isTrigger = false;//floors
		}
		textureControlling.changeAll_RandomTextures ();
		Deactivate_And_Reset_Somethings ();
		ads.clip = gamePlayBG_AudioClip;
		ads.Play ();
		lockUnlockManagement.Reset_Locks_Sprites ();

		keepPlayerFixed = true;
		// The short delay lets the new level object become active in the next Update before its
		// Starting_Point is searched for by tag. Done at once, the search could find the old
		// level's spawn point.
		StartCoroutine (PreviousLevelHelper ());
		StartCoroutine ("UnFixPlayerPos");
	}

	IEnumerator PreviousLevelHelper () {
		yield return new WaitForSeconds (0.01f);

		//Here we are setting player new starting position//
		FindStartingPositionAndSetPlayerPosition();

		//Activate Players[0]
		//
		players [0].SetActive (true);
		
		StopCoroutine (PreviousLevelHelper ());
	}

	public void More () {
	}

	public void Home () {

			GamePlaySece.SetActive (false);
			MainMenu.SetActive (true);
			Camera_Mode_Change_Button.SetActive (false);
			foreach (GameObject floor in allFloors) {
				floor.GetComponent<BoxCollider> ().isTrigger = false;//floors
			}
			playerDropped = false;
			playerWon = false;
			//Every ball is held still behind the main menu, as on start
			keepPlayerFixed = true;
			players [0].GetComponent<SphereCollider> ().isTrigger = false;
			toControllEscape = 0;
			gamePlayFunctionsPanel.SetActive (false);
			settings_GamePlayFunctionsPanel.SetActive (false);
			youWonPanel.SetActive (false);
			youLostPanel.SetActive (false);
			start_Game_Panel.SetActive (false);
			secondaryCamera.SetActive (false);
			screenSpaceBackground.SetActive (false);

		///here camera position is reset by calling corresponding funcion///
		cameraPos_Num = -1;
			ControllCameraPositions ();

			//Playing background music for mainMenu
			//
			ads.clip = mainMenuBG_AudioClip;
			ads.Play ();

		Deactivate_And_Reset_Somethings ();

			//Here players[0] will get inactive, after the reset that switches every ball on
			players [0].SetActive (false);
	}

    /// <summary>
    /// Functions when clicking on "ReplayTheLevel" button
    /// </summary>
    public void RePlayThecurrentLevel() {
		startUpTime = Time.time;
		toControllEscape = 5;
		youWonPanel.SetActive (false);
		youLostPanel.SetActive (false);
		gamePlayFunctionsPanel.SetActive (false);
		playerDropped = false;
		playerWon = false;
		players [0].GetComponent<SphereCollider> ().isTrigger = false;//Player
		foreach (GameObject floor in allFloors) {
			floor.GetComponent<BoxCollider> ().isTrigger = false;//floors
		}

		#region  /// To make all balls normal ////

		////Deactivating hidden 5 balls /////
		for (int i = 0; i < 3; i++) {
			players [i].SetActive (true);
		}
		for (int i = 3; i < players.Length; i++) {
			players [i].SetActive (false);
		}

		#endregion

		lockUnlockManagement.Reset_Locks_Sprites ();

		//Here we are setting player new starting position//
		FindStartingPositionAndSetPlayerPosition();

		textureControlling.changeAll_RandomTextures ();

		//Activate Players[0]
		//
		players [0].SetActive (true);

		Deactivate_And_Reset_Somethings ();
		ads.clip = gamePlayBG_AudioClip;
		ads.Play ();


		//Here we are making player fixed during switching its gravity//
		//
		keepPlayerFixed = true;

		//Be calling this corutine if keepPlayerFixed= true
		StartCoroutine ("UnFixPlayerPos");
	}

	public void NextLevelSelect () {
		if (currentLevel == 99) {
			ToastMessageActivate ("This Level Is The Last Level. More Levels Will Be Added Soon.",2f);
			return;
		}

		if (currentLevel == savingGameData.maxWonLevelNum) {
			ToastMessageActivate ("Win This Level To Play Next Interesting Level.",2f);
			return;
		}
		currentLevel++;
		startUpTime = Time.time;
		toControllEscape = 5;
		youWonPanel.SetActive (false);
		youLostPanel.SetActive (false);
		gamePlayFunctionsPanel.SetActive (false);
		playerDropped = false;
		playerWon = false;
		players [0].GetComponent<SphereCollider> ().isTrigger = false;//Player
		foreach (GameObject floor in allFloors) {
			floor.GetComponent<BoxCollider> ().isTrigger = false;//floors
		}
		textureControlling.changeAll_RandomTextures ();
		Deactivate_And_Reset_Somethings ();
		ads.clip = gamePlayBG_AudioClip;
		ads.Play ();
		lockUnlockManagement.Reset_Locks_Sprites ();

		keepPlayerFixed = true;
		// Same one-frame delay as PreviousLevelHelper, so the spawn point is looked up after the
		// new level is activated.
		StartCoroutine (NextLevelHelper ());
		StartCoroutine ("UnFixPlayerPos");
	}

	IEnumerator NextLevelHelper () {
		yield return new WaitForSeconds (0.01f);

		//Here we are setting player new starting position//
		FindStartingPositionAndSetPlayerPosition();

		//Activate Players[0]
		//
		players [0].SetActive (true);
		
		StopCoroutine (NextLevelHelper ());
	}


	#region For TNT player Cube Destroyer

	public void FindTNT_AndAssign () {
		TNT_Cube = GameObject.FindWithTag ("TNT_Cube");
	}

	public void DestroyTNT () {
		if (TNT_Cube != null) {
			Destroy (TNT_Cube);
			TNT_Cube_Activated = false;
		}
	}
	#endregion

	///To make everything normal manually if something goes wrong//
	///
	public void Deactivate_And_Reset_Somethings () {
		//To make Time.deltatime normal i.e. = 1//
		//
		Time.timeScale = 1f;

		//Destroy this object if Condition satisfied//
		/////
		TNT_Cube_Activated = false;
		GPS_UFO.SetActive (false);
		GPS_UFO_Activated = false;
		DestroyTNT();

		//Deactivate supportHole i.e. recently created "0" ball for getting second new life//
		//
		playerSupporterInEmptyHoles.SetActive (false);

		//No particle emission during repair//
		youWon_Particle_System.enableEmission = false;

        indexOfNextStep = 0;

        //Setting all various "0" balls normal settings//
        foreach (GameObject player in players) {
			// Rebuilds every ball's physics, script and scale to defaults, so power-ups that
			// shrank or froze a ball do not carry into the next try.
			player.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			player.GetComponent<Player> ().enabled = true;
			player.transform.localScale = new Vector3 (0.15f, 0.15f, 0.15f);
			player.GetComponent<SphereCollider> ().isTrigger = false;
		}
		if (currentLevel == 24) {
			levels_0_to_100 [24].GetComponent<Level_24> ().ResetAnotherPlayer ();
		}
		if (currentLevel == 33) {
			levels_0_to_100 [33].GetComponent<Level_33> ().ResetAnotherPlayer ();
		}
		//Deactivating hidden 5 balls//
		//
		for (int i = 0; i < 3; i++) {
			players [i].SetActive (true);
		}
		for (int i = 3; i < players.Length; i++) {
			players [i].SetActive (false);
		}
	}

	#region FB & GooglePlus

	public void FB_LikePage () {
		Application.OpenURL ("https://www.facebook.com/exampledeveloper");
	}
	public void GooglePlus_LikePage () {
		Application.OpenURL ("https://plus.google.com/u/1/000000000000000000000");
	}
	public void FeeedbackEmail () {
		string createEmailAddress = "feedback@mail.example";
		string createEmailSubjectEscape = MyEscapeURL("FEEDBACK/SUGGESTION");
		string createEmailBody =  MyEscapeURL("Please Enter your message here" + "\n\n\n\n" + "*********" + "\n\n" + "Please Don't Modify This" + "\n\n" + "Model: " + SystemInfo.deviceModel + "\n\n" + "OS: " + SystemInfo.operatingSystem + "\n\n" + "*********");
		Application.OpenURL("mailto:" + createEmailAddress + "?subject=" + createEmailSubjectEscape + "&body=" + createEmailBody);
	}

	string MyEscapeURL(string url)
	{
		// EscapeURL encodes spaces as '+', which mail clients show literally in a mailto: subject
		// or body; %20 is the form they decode as a space.
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	#endregion




	#region AndroidCommonsVibration
	public Toggle vibrationToggle;
	public void VibrateOnCollisionToWall () {
		//if vibration is switched on
		if (vibrationToggle.isOn == true) {
			// The slider value is cast to long and passed on as the vibration length, so a slider
			// at 0 gives a zero-length vibration.
			CodX.Android.AndroidCommons.Vibrate (vibrationIntensityLong);
		}
	}

	#endregion

	/// <summary>
	/// This function runs when clicked on "Use Ball and Keep Playing"
	/// </summary>
	public void UseBallToKeepPlaying () {
		if (savingGameData.noOfLeftBalls > 0) {
			ToastMessageActivate ("Congrats ! Keep Playing.",0.5f);

			//Here we are setting player new starting position//
			players[0].transform.position = playerCurrentPosition;

			//Making player new life Viewer(halo) fixed and visible at this postion
			//
			playerNewLifeViewer.SetActive(true);
			// While set, the halo is moved onto the ball and pulsed every frame by
			// PlayerNewLifeViewerFollowPlayer_byUpdate.
			playerNewLifeViewerFollower = true;

			//Activate Players[0]
			//
			players [0].SetActive (true);

			//calling this to make player currently roll a new position//
			Deactivate_And_Reset_Somethings ();

			//MakeowPlayer cant be Destroyed
			playerCantBeDestroyed = true;

			//Calling this corutine to make playercan be destroyed after 3 seconds//
			//
			StartCoroutine (Re_MakePlayerDestroyable ());

			//Activate supportHole so the ball does not fall//
			playerSupporterInEmptyHoles.SetActive (true);

			//Deactivating youLostPanel//
			youLostPanel.SetActive (false);

			//saving the ball used//
			savingGameData.noOfLeftBalls--;
			savingGameData.SaveData ();

		} else if (savingGameData.noOfLeftBalls <= 0) {
			ToastMessageActivate ("Please Earn Ball Reward To Use It.",2);
		}

	}

	/// <summary>
	/// This function runs when clicked on ClickHereToEarn button
	/// </summary>
	public void ClickHereToEarnBalls () {
		ToastMessageActivate ("Keep Data Connection ON. Watch Full Video.", 1.8f);
		StartCoroutine (ShowVideoAd ());
	}

	IEnumerator ShowVideoAd () {
		yield return new WaitForSeconds (2f);
		// The flag stays true for only 0.2 s around the start of the rewarded ad, so a reward is
		// only counted in that window.
		increaseEarnedBalls = true;
		StartCoroutine (MakeIncreaseEarnedBallsFalse ());
		unityAds_byMe.ShowAd("rewardedVideoZone");
		StopCoroutine (ShowVideoAd ());
	}
	IEnumerator MakeIncreaseEarnedBallsFalse () {
		yield return new WaitForSeconds (0.2f);
		increaseEarnedBalls = false;
		StopCoroutine (MakeIncreaseEarnedBallsFalse ());
	}

	public void ShowDefaultInterStitialAds () {
		if (currentLevel < 15) {
			// Below level 15 an ad is shown when the count leaves 2 after division by 6 (counts 2,
			// 8, 14, ...); from 15 up, when it leaves 2 after division by 4 (2, 6, 10, ...). This
			// method reads advertismentCount but does not change it.
			if (advertismentCount % 6 == 2) {
				//Show Advertisment
				unityAds_byMe.ShowAd ("defaultZone");
			}	
		}

		if (currentLevel >= 15 && advertismentCount % 4 == 2) {
			//Show Advertisment
			unityAds_byMe.ShowAd ("defaultZone");
		}
	}

	IEnumerator Re_MakePlayerDestroyable () {
		//After 3 seconds ball will be able to destroy by falling//
		yield return new WaitForSeconds (3f);
		playerCantBeDestroyed = false;

		//Deactivating supportHole(ball creator)
		playerSupporterInEmptyHoles.SetActive (false);

		playerNewLifeViewerFollower = false;
		//Deactivating playerNewLifeViewer
		playerNewLifeViewer.SetActive (false);
	}

	/// <summary>
	/// Shake Camera when player destroyed
	/// </summary>
	//
	public void ShakeCamera () {

		StartCoroutine (cameraShake.Shake (MainCamera.transform));

	}

	public void PlayerNewLifeViewerFollowPlayer_byUpdate () {
		if (playerNewLifeViewerFollower == true) {

			//Making playerNewLifeViewer visible on player's position
			//
			playerNewLifeViewer.transform.position = players[0].transform.position;

			//Making a texture material like a halo, so we hae created a new material and then attached a script to change its transparency//
			//// here it adjust halo transparency in player position
			float alphaValue = Mathf.Sin(Time.time * 6) * 3;
			alphaValue = Mathf.Clamp (alphaValue, 0, 1);
			Color newColor = new Color (1, 1, 1, alphaValue);
			compassStarMaterial.SetColor("_TintColor", newColor);
		} else if (playerNewLifeViewerFollower == false) {
			return;
		}
	}

	/// <summary>
	/// Changing text in gameScene and mainMenuScene demeanding ona ballong
	/// </summary>
	public void No_Of_PlayerLeftText_by_Update (Text[] texts) {
		foreach (Text text in texts) {
			text.text = "" + savingGameData.noOfLeftBalls;
		}
	}


	//For making ball in slow motion forcefully for specific time//
	//
	/// <summary>
	/// Call this function to slow things for specific time
	/// </summary>
	/// <param name="SpecificTimeScale">Specific slower time scale</param>
	/// <param name="waitTimeHereToMakeTimeNormal">Time at which you want to make things normal with specified time scale of first parameter here</param>
	public float waitTimeToMakeTimeNormal = 0.5f;
	public void MakeTimeScaleSlowForSpecificTime (float SpecificTimeScale,float waitTimeHereToMakeTimeNormal) {

		//Passing parameter here to be used later somewhere---
		//-----
		waitTimeToMakeTimeNormal = waitTimeHereToMakeTimeNormal;
        //-----

		Time.timeScale = SpecificTimeScale;
		StartCoroutine ("MakeTimeNormal");
	}

	IEnumerator MakeTimeNormal () {
		yield return new WaitForSeconds (waitTimeToMakeTimeNormal);
		Time.timeScale = 1f;
		StopCoroutine ("MakeTimeNormal");
	}


	//Here we are find starting position from gameobject "Starting_Point" //
	//
	public void FindStartingPositionAndSetPlayerPosition () {

		//Find object two hold "Starting_Point" tag at current level(=currentLevel)
		starting_Point = GameObject.FindGameObjectWithTag("Starting_Point");

		//Setting player to new starting position interms of old player's current position.
		players [0].transform.position = new Vector3 (starting_Point.transform.position.x, 0.124f, starting_Point.transform.position.z);

	}




	/// <summary>
	/// Activates toasts message.
	/// </summary>
	/// <param name="message">Message.</param>
	/// 
	//Populating message//
	//	///

	public void ToastMessageActivate (string message,float toastMessageDeactivate_Time) {
		//Activating toast message Parent//
		//
		forToastMessage.SetActive (true);

		//Giving message//
		toastMessageText.text = message;

		// Kept in a field that DeactivateToastMessage reads after its wait; an earlier toast's
		// wait still pending is stopped, so the newest message stays for its own time.
		toastMessageDeactivateTime = toastMessageDeactivate_Time;

		//Running corutine to deactivate toast Message//
		StopCoroutine ("DeactivateToastMessage");
		StartCoroutine ("DeactivateToastMessage");
	}

	IEnumerator DeactivateToastMessage () {
		//Function runs after a specific amount of time//
		yield return new WaitForSeconds (toastMessageDeactivateTime);

		//Deactivating forToastmessage by File here//
		forToastMessage.SetActive (false);
		StopCoroutine (DeactivateToastMessage ());
	}

	///Function is called when player dropped///
	///
	public void ActivateYouLostPanel () {
		//Function calls at specific time by mentioning specific time//
		//we did this here in a corutine// 
		StartCoroutine (ActivateYouLostPanel_Ienumerator ());
	}

	IEnumerator ActivateYouLostPanel_Ienumerator () {
			yield return new WaitForSeconds (1f);
		//After a specific wasted amount of time//youLostPanelOn//
		youLostPanel.SetActive (true);
			StopCoroutine (ActivateYouLostPanel_Ienumerator ());
		}

	/// <summary>
	/// Changing screen space background texture randomly
	/// </summary>
	/// 
	//Here we are using a sprite like an visually an background//
	//
	public void ChangingScreenSpaceBackgroundTexture () {
		//Activate screenSpaceBackground while Activating other panels//
		screenSpaceBackground.SetActive(true);
		// The int overload of Random.Range excludes its upper bound, so every index is valid; an
		// empty sprite array gives index 0 and throws.
		//Adding texture randomly//
		screenSpaceBgSprite.sprite = sprite_For_Screen_Space_Bg[Random.Range(0,sprite_For_Screen_Space_Bg.Length)];
	}

	Image screenSpaceBgSprite;
	/// <summary>
	/// To be Called On start to make everything normal
	/// </summary>

	//Everything will be normal when started again and again after building this game//
	//
	///

	public void ToBeCalledOnStartToMakeEverythingNormal () {

		#region /// This is only for normalizing things//
		///  if something wrong ocuur.
		///Takes all references here and  give to corresponding variables like script references, audio references etc.
		///

		//to make things normal//
		Time.timeScale = 1;

		//Getting savingGameData//
		savingGameData = GetComponent<SavingGameData>();
		textureControlling = GetComponent<TextureControlling> ();
		lockUnlockManagement = GetComponent<Lock_Unlock_Management> ();
		cameraShake = GetComponent<CameraShake> ();
		unityAds_byMe = GetComponent<UnityAds_ByMe> ();

		playerMoveSpeed = savingGameData.playerMoveSpeed;

		//Starting audiosource//
		ads = gamePlayBgSound.GetComponent<AudioSource> ();
		ads.clip = mainMenuBG_AudioClip;
		ads.PlayDelayed (0.1f);


		//No particle emission until its required
		//
		youWon_Particle_System.enableEmission = false;

		screenSpaceBgSprite = screenSpaceBackground.GetComponent<Image> ();
		playerCurrentPosition = players [0].transform.position;
		#endregion



		///IMPORTANT 
		/// This function makes game Index 0 settings
		/// if first time runned.
		/// generates musicOn = true ... . 

		///if play button is indexed//
		///Otherwise saved data will manage by load all function in savedGameData script///
		///
		if (savingGameData.notCallEachTime != true) {
			savingGameData.musicOn = musicOn = true;
			savingGameData.soundOn = soundOn = true;
			savingGameData.playWithKeyboard = false;
			savingGameData.randomTextureOn = true;
			savingGameData.notCallEachTime = true;
			savingGameData.SaveData ();
			savingGameData.LoadSavedData ();
			ads.Play();
		}
		else {
			callOnStartToMakeEveryThingAccordingToSavedData ();
		}


		///Making Player deactive.
		///
		players [0].SetActive(false);


		vibrationIntensityLong = (long) savingGameData.vibrationIntensityFloat;
		// Cast to int, so a stored intensity of 37.8 shows on the slider as 37.
		vibrationValueSlider_gamePlay.value = (int) (savingGameData.vibrationIntensityFloat);
		playerMoveSpeedSlider_gamePlay.value = savingGameData.playerMoveSpeed;
		vibrationValueSlider_mainMenu.value = (int) (savingGameData.vibrationIntensityFloat);
		playerMoveSpeedSlider_mainMenu.value = savingGameData.playerMoveSpeed;
	}

	/// <summary>
	/// To Call On start To Make Every Things According To Saved Data
	/// </summary>
	public void callOnStartToMakeEveryThingAccordingToSavedData () {
		// The toggles flip their flag, so each flag is flipped first: the toggle then applies the
		// saved state to the icons, the audio and the music object.
		savingGameData.soundOn = !savingGameData.soundOn;
		SoundToggle ();
		savingGameData.musicOn = !savingGameData.musicOn;
		MusicToggle ();
		savingGameData.playWithKeyboard = !savingGameData.playWithKeyboard;
		PlayWithKeyboard ();
		if (savingGameData.playModeHorizontal) {
			Horizontal_Play_Mode ();
		} else {
			Vertical_Play_Mode ();
		}
		vibrationValueSlider_gamePlay.value = (int)(savingGameData.vibrationIntensityFloat);
		playerMoveSpeedSlider_gamePlay.value = savingGameData.playerMoveSpeed;
		vibrationValueSlider_mainMenu.value = (int)(savingGameData.vibrationIntensityFloat);
		playerMoveSpeedSlider_mainMenu.value = savingGameData.playerMoveSpeed;
	}

	#endregion

	#region Slider Declaration and Assign

	public void ChangingVibrationIntensityAndPlayerMoveSpeed_gamePlaySliders() {
		savingGameData.vibrationIntensityFloat = vibrationValueSlider_gamePlay.value;
		// Keeps the long used by Vibrate in step with the saved float; on start it is set from the
		// saved intensity.
		vibrationIntensityLong = (long)savingGameData.vibrationIntensityFloat;
		savingGameData.playerMoveSpeed =  (int)playerMoveSpeedSlider_gamePlay.value;
		// The other screen's sliders are mirrored so both menus show the same values. That change
		// can fire their own handler, which writes back the same values.
		vibrationValueSlider_mainMenu.value = vibrationValueSlider_gamePlay.value;
		playerMoveSpeedSlider_mainMenu.value = playerMoveSpeedSlider_gamePlay.value;
	}

	public void ChangingVibrationIntensityAndPlayerMoveSpeed_mainMenuSliders() {
		savingGameData.vibrationIntensityFloat = vibrationValueSlider_mainMenu.value;
		vibrationIntensityLong = (long) savingGameData.vibrationIntensityFloat;
		savingGameData.playerMoveSpeed = (int)playerMoveSpeedSlider_mainMenu.value;
		vibrationValueSlider_gamePlay.value = vibrationValueSlider_mainMenu.value;
		playerMoveSpeedSlider_gamePlay.value = playerMoveSpeedSlider_mainMenu.value;
	}

	#endregion


	/// <summary>
	/// Saves the data.
	/// </summary>
	public void SaveData () {
		savingGameData.soundOn = soundOn;
		savingGameData.musicOn = musicOn;
		savingGameData.SaveData ();
		// Reloads right after saving, so SavingGameData's fields hold what was written to storage.
		savingGameData.LoadSavedData ();
	}
}
