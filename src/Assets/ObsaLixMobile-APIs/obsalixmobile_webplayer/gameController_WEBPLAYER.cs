/*
 * Runs a single-screen football juggling game as an integer state machine held in the static
 * gameStatus. Update handles per-frame game logic: pausing on Escape and the bookkeeping when a
 * round ends. OnGUI draws the menu or HUD for the current state, then the ad banner; menu methods
 * change gameStatus in response to buttons built by myButtonSetup and myButton. Player choices and
 * the best score persist through PlayerPrefs and are read back in Awake and Start. Coroutines
 * probe connectivity, download the daily ranking and post scores, leaving their results in static
 * fields that the GUI polls on every pass.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// All state lives on this one MonoBehaviour, and several fields are static. Static values such as
/// score, gameStatus and isOnline therefore survive a scene reload and are shared by every
/// instance.
/// </summary>
public class gameController_WEBPLAYER : MonoBehaviour
{
	public GameObject admobObject;
	
	/// <summary>
	/// Both banners are set by loadGUIgfxFromResources for the current language. androidBanner is
	/// only loaded in the web player or the editor, which are also the only places displayAds draws
	/// it.
	/// </summary>
	private Texture2D androidBanner;
	private Texture2D offlineBanner;
	private string androidBannerURL = "http://play.google.com/store/apps/details?id=com.example.JuggleCupFootball";
	private string offlineBannerURL = "http://www.games-studio.example/jugglecup/moregames.php";
	/// <summary>
	/// Selects the banner that displayAds draws: 0 means androidBanner and 1 means offlineBanner.
	/// The value flips each time ads start showing, so the initial 1 makes the first banner shown
	/// the Android one.
	/// </summary>
	private int displayedBanner = 1;

	/// <summary>
	/// Fetched by checkInternetConnection. Only the success or failure of the request matters; the
	/// body is just printed.
	/// </summary>
	private string testConnectionURL = "http://www.games-studio.example/jugglecup/testConnection.txt";
	/// <summary>
	/// The response is comma-separated text that loadRankingOnline splits into five fields: day,
	/// names, scores, flags and minimum score. Inside the names, scores and flags fields, entries
	/// are separated by ';'.
	/// </summary>
	private string rankingURL = "http://www.games-studio.example/jugglecup/ranking.txt";
	/// <summary>
	/// Returns an integer day marker that loadRankingOnline compares with field 0 of the ranking.
	/// This tells it whether the stored ranking belongs to an earlier day.
	/// </summary>
	private string serverHoyURL = "http://www.games-studio.example/jugglecup/hoy.php";
	/// <summary>
	/// Receives a form post from submitScore with the fields name, score and flag.
	/// </summary>
	private string submitScoreUrl = "http://www.games-studio.example/jugglecup/submitScore.php";
	private string hallOfFameUrl = "http://www.games-studio.example/jugglecup/fame.php";
	private string shareUrl = "http://www.games-studio-web.example/jugglecup/";
	/// <summary>
	/// Overwritten in championScreen with name, team and score query parameters just before it is
	/// opened.
	/// </summary>
	private string shareChampionUrl = "http://www.games-studio-web.example/jugglecup/champion/";
	private string shareTwitterDescription = "Try this game, its very addictive!";

	private string rateAppUrl = "market://details?id=com.example.FappyBird";
	/// <summary>
	/// When displayAds finds the game offline, this replaces offlineBannerURL for the rest of the
	/// session.
	/// </summary>
	private string playStoreURL = "http://play.google.com/store/apps/developer?id=Example+Studio";
	
	[System.NonSerialized]
	public static string[] rankingOnlineString = new string[3];
	[System.NonSerialized]
	public static int rankingOnlineMinScore = -1;
	[System.NonSerialized]
	public static float rankingOnlineLoadTime;
	[System.NonSerialized]
	public static float checkingInternetConnection = -1;
	[System.NonSerialized]
	public static bool isOnline;
	
	/// <summary>
	/// Set by submitScore: 0 while the post is in flight, 1 on a network error, 2 on success.
	/// </summary>
	private int submitScoreStatus = -1;
	[System.NonSerialized]
	public static string submitScoreName = "Enter your name";
	private string submitScoreScore;
	private bool submitingScore;

	/// <summary>
	/// Index 0 is the "random ball" entry, so random picks use Random.Range(1,21). That returns 1
	/// to 20 and needs at least 21 textures here.
	/// </summary>
	public Texture2D[] ballsTextures;	
	public Texture2D[] backgroundsTextures;
	public Material ballMaterial;
	public Material backgroundMaterial;
	public GUIStyle guiStyle1;
	public Texture2D[] guiButtons;
	/// <summary>
	/// Localized button images filled by loadGUIgfxFromResources. The menus refer to them by fixed
	/// index, for example 10 is Play, 6 is Main Menu and 15 is Try Again.
	/// </summary>
	private Texture2D[] botonesTextures;

	public Transform[] balls;
	/// <summary>
	/// Filled from balls in Awake and used by startPlayingGame to put each ball back at its scene
	/// position.
	/// </summary>
	private Vector3[] ballsStartPos = new Vector3[1];

	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static int lastScore;
	[System.NonSerialized]
	public static int bestScore;

	[System.NonSerialized]
	public static int gameStatus;
	[System.NonSerialized]
	public static bool firstKick;

	[System.NonSerialized]
	public static bool gamePaused;
	/// <summary>
	/// Zero means no resume countdown is running. Otherwise it holds Time.realtimeSinceStartup at
	/// the moment Continue was pressed. Real time is used because Time.timeScale is 0 during the
	/// pause.
	/// </summary>
	private float unPauseCountDownTime;
	
	public Texture2D[] flagsTextures;	
	/// <summary>
	/// A value of -1 means no team chosen. PlayerPrefs stores it plus one, so a missing key, read
	/// as 0, maps back to -1.
	/// </summary>
	private int selectedCountry = -1;
	private bool rememberSelectedCountry;
	private int selectedBall;
	private int selectedBackground;
	private int selectedBallInMenu;
	private int selectedBackgroundInMenu;
	
	private int deviceLanguage;	// 0 english, 1 spanish, 2 portuguese
	/// <summary>
	/// These placeholders are replaced by new arrays every time defineTextStrings runs.
	/// </summary>
	private string[] paises_Spanish = new string[32];
	private string[] paises_English = new string[32];
	private string[] paises_Portuguese = new string[32];
	private string[] balls_Spanish = new string[21];
	private string[] balls_English = new string[21];
	private string[] balls_Portuguese = new string[21];
	/// <summary>
	/// Points at one of the per-language arrays, chosen in defineTextStrings.
	/// </summary>
	private string[] paisesStrings;
	private string[] ballsStrings;
	/// <summary>
	/// Indexed as [language, message], with 3 languages and messages 0 to 18, all filled in
	/// defineTextStrings.
	/// </summary>
	private string[,] textStrings;
	[System.NonSerialized]
	public static string[] bonusStrings;
	
	private Texture2D splashMainMenu;	
	
	public Texture2D championBackground;	

	private bool muteSound;

	public AudioSource bonusAudioSource;
	/// <summary>
	/// State for playHitBonusZoneSound: the current pitch, the time of the last bonus hit, and the
	/// step added on the next quick hit.
	/// </summary>
	private float bonusPitch = 1;
	private float bonusPitchTime;
	private float bonusPitchMinus = 0.075f;
	public AudioSource mixAudioSource;
	public AudioSource oneShotAudioSource;
	public AudioSource loopAudioSource;
	public AudioClip[] mixAudioClips;
//	0 boton click 
//	1 boton over
//	2 boton press
//	3 patear la pelota
//	4 choca la pelota en la pared
//	5 ChocaLaPelotaEnLosBonus sound
//	6 silbato inicial
//	7 intro sound
//	8 best scores screen
//	9 champion screen
	public AudioClip[] vivaAudioClips;

	/// <summary>
	/// One-shot guards: the intro, champion and best-scores jingles play once, then these flags are
	/// re-armed when their screen is left.
	/// </summary>
	private bool playIntroSound = true;
	private bool playChampionScreenSound = true;
	private bool playBestScoresSound = true;

	/// <summary>
	/// showAds is recomputed by OnGUI for each state. showingAds remembers the previous value, so
	/// the banner choice flips only when ads go from hidden to shown.
	/// </summary>
	private bool showAds;
	private bool showingAds;	
	
	private bool enterYourNameWarning;
	
	/// <summary>
	/// Scroll offsets of the list screens. Awake seeds them from the saved selection times the row
	/// height, so the saved entry starts in view.
	/// </summary>
	private Vector2 flagSelectionScrollPosition = Vector2.zero;
	public GUISkin guiSkin;
	private Vector2 ballSelectionScrollPosition = Vector2.zero;
	private Vector2 backgroundSelectionScrollPosition = Vector2.zero;
	private Vector2 onlineRankingScrollPosition = Vector2.zero;
	/// <summary>
	/// Click state advanced by myButtonSetup: 0 idle, 1 just pressed, 2 held, 3 just released, then
	/// back to 0.
	/// </summary>
	private int clickState = 0;
	/// <summary>
	/// botonID of the button under the pointer when the press began. A button only fires if the
	/// release happens over the same id.
	/// </summary>
	private int clickDownID;
	/// <summary>
	/// Reset to 0 at the start of each OnGUI pass and incremented by every myButton call, so it
	/// identifies buttons by their call order.
	/// </summary>
	private int botonID;
	private Vector2 clickDownPos;
	/// <summary>
	/// The pointer position in the current GUI coordinate space. It is refreshed in myButtonSetup,
	/// inside scroll views, and again after them.
	/// </summary>
	private Vector2 mousepos;	
	
	/// <summary>
	/// Cycles from 0 to 3 to choose one, two or three dots in animatedPointsLoading.
	/// </summary>
	private float loadingPointsAni;

	/// <summary>
	/// Reads the saved settings before Start and before the first OnGUI, since Start and the menus
	/// depend on selectedBall, selectedBackground and muteSound.
	/// </summary>
	void Awake()
	{
		// GetString returns an empty string for a missing key, in which case the placeholder name
		// is kept.
		if(PlayerPrefs.GetString("submitScoreName") != string.Empty)
			submitScoreName = PlayerPrefs.GetString("submitScoreName");
		
		bestScore = PlayerPrefs.GetInt("bestScore");

		// Undoes the plus-one storage. For example, a saved 5 selects country index 4, and a
		// missing key gives -1.
		selectedCountry = PlayerPrefs.GetInt("selectedCountry") - 1;
		// The row heights 50, 150 and 265 match the row spacing in menu_flags, menu_balls and
		// menu_backgrounds.
		flagSelectionScrollPosition.y = 50 * selectedCountry;
		selectedBall = PlayerPrefs.GetInt("selectedBall");
		ballSelectionScrollPosition.y = 150 * selectedBall;
		selectedBackground = PlayerPrefs.GetInt("selectedBackground");
		backgroundSelectionScrollPosition.y = 265 * selectedBackground;

		if(PlayerPrefs.GetInt("muteSound") == 1)
			muteSound = true;

		// ballsStartPos
		for (var i = 0; i < balls.Length; i++)
			ballsStartPos[i] = balls[i].position;
	}
	
	/// <summary>
	/// Picks the language, builds the text tables and textures, applies a random look if one is
	/// chosen, and starts the connection probe. The probe starts only here, so isOnline is checked
	/// once per scene load.
	/// </summary>
	void Start () 
	{
		// Starts from English, lets the system language override it, then lets a saved choice
		// override both. For example, a saved 3 gives deviceLanguage 2, Portuguese.
		deviceLanguage = 0;
		if(Application.systemLanguage.ToString() == "Spanish")
			deviceLanguage = 1;
		if(Application.systemLanguage.ToString() == "Portuguese")
			deviceLanguage = 2;

		if(PlayerPrefs.GetInt("deviceLanguage") > 0)
			deviceLanguage = PlayerPrefs.GetInt("deviceLanguage") - 1;

		// Both calls must run before the first OnGUI, because every screen indexes textStrings and
		// botonesTextures.
		defineTextStrings();

		loadGUIgfxFromResources();

		// Random.Range with int arguments excludes the maximum, so this picks ball 1 to 20 and
		// never the "random" entry at index 0.
		if(selectedBall == 0)	// select random ball
			ballMaterial.mainTexture = ballsTextures[Random.Range(1,21)];
		if(selectedBackground == 0)	// select random background
			backgroundMaterial.mainTexture = backgroundsTextures[Random.Range(1,backgroundsTextures.Length)];

		StartCoroutine(checkInternetConnection());
		
		hideBannerAtStart();
	}
	
	void hideBannerAtStart ()
	{
	}

	void Update () 
	{	
		// Only states 0, 1 and 22 do work here. All other states are driven by OnGUI.
		switch(gameStatus)
		{
		    case 0:	// GameStatusMainMenu
				// Plays the intro jingle once per visit to the main menu. menu_flags re-arms the
				// flag when a game starts.
				if(playIntroSound)
				{
					playIntroSound = false;
					if(!muteSound)
					{						
						oneShotAudioSource.clip = mixAudioClips[7];
						oneShotAudioSource.Play();
					}
				}
				break;
	    case 1:	// GameStatusPlay
			if(gamePaused)
				break;
			
			// when hit ESC key in desktop
			if(Input.GetKeyUp("escape"))
			{
				// Saves the score so that menu_paused can restore it when the resume countdown
				// ends.
				PlayerPrefs.SetInt("theActualScore",score);
				PlayerPrefs.Save();
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
				gamePaused = true;
				// A time scale of 0 freezes physics and scaled time until menu_paused sets it back
				// to 1.
				Time.timeScale = 0;
			}

			break;
	    // Runs for one frame only, because it moves straight on to state 23. It hides the balls,
	    // records lastScore, saves the score and updates the saved best score.
	    case 22:	// GameStatusGameOver
			
			// destroy balls
			for (var i = 0; i < balls.Length; i++)
				balls[i].active = false;

			lastScore = score;

			PlayerPrefs.SetInt("theActualScore",score);
			PlayerPrefs.Save();

			if(lastScore > bestScore)
			{
				bestScore = lastScore;
				PlayerPrefs.SetInt("bestScore",bestScore);
				PlayerPrefs.Save();
			}
			// Parks in state 23 until gameOverMiniPause moves the game to state 2.
			gameStatus = 23;
			StartCoroutine(gameOverMiniPause());
			break;
		    case 23:	// GameStatusGameOver2
			break;
        case 2:	// GameStatusGameOver3
			break;
        	}
	}
	
	/// <summary>
	/// Waits 1.2 seconds of scaled time, then clears score and shows the game-over menu.
	/// Time.timeScale is 1 in this path, so the wait runs at normal speed.
	/// </summary>
	IEnumerator gameOverMiniPause()
	{
		yield return new WaitForSeconds(1.2f);
		score = 0;
		gameStatus = 2;
	}
	
	/// <summary>
	/// Draws the screen for the current state, then the banner. OnGUI can run more than once per
	/// frame, and each run advances the click state machine by one step.
	/// </summary>
	void OnGUI () 
	{
		// Maps a fixed 320 by 530 layout onto the screen. For example, on a 640 by 1060 screen
		// every rectangle is drawn at twice its size.
		GUIUtility.ScaleAroundPivot(new Vector2(Screen.width / 320.0f, Screen.height / 530.0f), new Vector2(0, 0));
		// Must come before any myButton call in this pass, because it resets botonID and advances
		// clickState.
		myButtonSetup();
		switch(gameStatus)
		{
  		    case 0:	// GameStatusMainMenu
				menu_main();
				showAds = false;
				break;
		    case 11:	// GameStatusSelectFlag
				menu_flags();
				showAds = false;
				break;
	    case 1:	// GameStatusPlay
			if(gamePaused)
			{
				menu_paused();
				showAds = true;
			}
			else
			{
				showAds = false;
				// Only reachable with a team chosen: play starts from menu_flags when
				// selectedCountry is not -1, or from Try Again after such a round.
				GUI.DrawTexture(new Rect(13, 10, 30, 20), flagsTextures[selectedCountry]);	// flag SCORE					
				
				guiStyle1.fontSize = 21;
				guiStyle1.alignment = TextAnchor.UpperLeft;
					// Text is drawn twice, black and then white shifted by one unit, which gives a
					// drop shadow. The same pattern is used throughout.
					guiStyle1.normal.textColor = Color.black;
				GUI.Label(new Rect(50,8,400,30), submitScoreName, guiStyle1);	// username SCORE
					guiStyle1.normal.textColor = Color.white;
				GUI.Label(new Rect(51,9,400,30), submitScoreName, guiStyle1);	// username SCORE

				guiStyle1.fontSize = 50;
				guiStyle1.alignment = TextAnchor.UpperRight;
					guiStyle1.normal.textColor = Color.black;
				GUI.Label(new Rect(10, 3, 300, 50), "" + score, guiStyle1);	// score counter
					guiStyle1.normal.textColor = Color.white;
				GUI.Label(new Rect(11, 4, 300, 50), "" + score, guiStyle1);	// score counter
			}
			break;
        case 2:	// GameStatusGameOver3
			menu_gameOver();
			showAds = true;
			break;
        case 31:	// GameStatusBestScores1
			waitingForInternetConnectionCheck();
			break;
        case 32:	// GameStatusBestScores2
			bestScoresOffLine();
			showAds = true;
			break;
        case 33:	// GameStatusBestScores3
			bestScoresOnLine();
			showAds = true;
			break;
        case 4:	// GameStatusOptions
			menu_options();
			showAds = false;
			break;
        case 5:	// GameStatusSelectBall
			menu_balls();
			showAds = false;
			break;
        case 6:	// GameStatusSelectBackground
			menu_backgrounds();
			showAds = false;
			break;
        case 7:	// menu_championScreen
			championScreen();
			showAds = true;
			break;
        	}
		// Called after the switch so the banner is drawn on top and uses the showAds value set in
		// this pass.
		displayAds();
	}
	
	/// <summary>
	/// Draws a clickable banner across the top 80 units while showAds is true. In the web player or
	/// editor it alternates between two banners. Elsewhere it only shows the more-games banner, and
	/// only when offline.
	/// </summary>
	public void displayAds()
	{
		if(showAds)
		{
			// Flips the banner only when ads go from hidden to shown. The choice then stays stable
			// for as long as the banner remains visible.
			if(!showingAds)
			{
				showingAds = true;
				if(displayedBanner == 0)
					displayedBanner = 1;
				else displayedBanner = 0;
			}
			if(Application.isWebPlayer || Application.isEditor)
			{
				// The replacement persists, so later offline-banner clicks keep going to the
				// developer page.
				if(!isOnline)
					offlineBannerURL = playStoreURL;
				Texture2D bannerTexture = null;
				if(displayedBanner == 0)
					bannerTexture = androidBanner;
				else bannerTexture = offlineBanner;
				if(myButton(new Rect(0, 0, 320, 80), bannerTexture, true))
				{
					if(Application.isWebPlayer)
					{
						// In the web player, ExternalEval runs JavaScript that navigates the top
						// frame of the hosting page. Other platforms open the link with OpenURL.
						if(displayedBanner == 0)
							Application.ExternalEval("top.location.href = '" +androidBannerURL+ "';");
						else	Application.ExternalEval("top.location.href = '" +offlineBannerURL+ "';");
					}
					else
					{
						if(displayedBanner == 0)
							Application.OpenURL(androidBannerURL);
						else	Application.OpenURL(offlineBannerURL);
					}
				}
			}
			else
			{
				if(!isOnline)
					if(myButton(new Rect(0, 0, 320, 80), offlineBanner, true))
					{
						if(Application.isWebPlayer)
							Application.ExternalEval("top.location.href = '" +offlineBannerURL+ "';");
						else	Application.OpenURL(offlineBannerURL);
					}
			}
		}
		else if(showingAds)
		{
			showingAds = false;
		}
	}

	/// <summary>
	/// Resets and enables the first ball, restarts the bonus logic, and applies the chosen or a
	/// random ball and background. The random picks are redrawn on every new round.
	/// </summary>
	public void startPlayingGame()
	{
		gameStatus = 1;
		firstKick = false;
		for (var i = 0; i < balls.Length; i++)
		{
			// Clearing both velocities stops the ball from carrying motion over from the previous
			// round.
			balls[i].position = ballsStartPos[i];
			balls[i].rigidbody.velocity = new Vector3(0, 0, 0);
			balls[i].rigidbody.angularVelocity = new Vector3(0, 0, 0);
		}
		balls[0].active = true;
		// SendMessage with its default options logs an error if no component on this GameObject
		// has a restartBonus method.
		gameObject.SendMessage("restartBonus");
		
		// select ball
		if(selectedBall == 0)	// select random ball
			ballMaterial.mainTexture = ballsTextures[Random.Range(1,21)];
		else	ballMaterial.mainTexture = ballsTextures[selectedBall];
		
		// select background
		if(selectedBackground == 0)	// select random background
			backgroundMaterial.mainTexture = backgroundsTextures[Random.Range(1,backgroundsTextures.Length)];
		else	backgroundMaterial.mainTexture = backgroundsTextures[selectedBackground];
	}

	/// <summary>
	/// Main menu. Each button moves to another state, except the store, exit and more-games
	/// buttons, which leave the game.
	/// </summary>
	public void menu_main()
	{
		GUI.DrawTexture(new Rect(0, 0, 320, 530), splashMainMenu);
		// Play button
		if(myButton(new Rect(72, 215, 175, 50), botonesTextures[10], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
			gameStatus = 11;
		}
		// BestScores button
		if(myButton(new Rect(72, 275, 175, 50), botonesTextures[1], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound

			// Any nonzero value, including -1 before the probe starts, means the check has not
			// finished yet, so the waiting screen is shown.
			if(checkingInternetConnection != 0)
				gameStatus = 31;	// show ui waiting for connection check
			else if(isOnline)
			{
				gameStatus = 33;
				StartCoroutine(loadRankingOnline());
			}
			else gameStatus = 32;	// show options for offline game and no interneter
		}
		// Options button
		if(myButton(new Rect(72, 335, 175, 50), botonesTextures[9], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
			gameStatus = 4;
		}
		// Get for Android button
		if(Application.isWebPlayer || Application.isEditor)
		{
			if(myButton(new Rect(72, 395, 175, 50), botonesTextures[20], true))
			{
				if(Application.isWebPlayer)
					Application.ExternalEval("top.location.href = '" +androidBannerURL+ "';");
				else	Application.OpenURL(androidBannerURL);
			}
		}
		else
		{
			// Exit button
			if(myButton(new Rect(72, 395, 175, 50), botonesTextures[4], true))
			{
				if(oneShotAudioSource.isPlaying)
					oneShotAudioSource.Stop();	// stop intro sound
				Application.Quit();
			}
		}
		// More games button
		if(myButton(new Rect(72, 455, 175, 50), botonesTextures[7], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound
			if(Application.isWebPlayer)
				Application.ExternalEval("top.location.href = 'http://www.games-studio.example/jugglecup/moregames.php';");
			else	Application.OpenURL("http://www.games-studio.example/jugglecup/moregames.php");
		}
	}

	/// <summary>
	/// Options screen. Ball and background pick their own states, mute toggles and saves
	/// immediately, and the language flags reload all localized assets.
	/// </summary>
	public void menu_options()
	{
		GUI.DrawTexture(new Rect(0, 0, 320, 530), backgroundsTextures[1]);
		
		guiStyle1.fontSize = 22;
		guiStyle1.alignment = TextAnchor.MiddleCenter;
		
		// select language
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10, 10, 300, 30), textStrings[deviceLanguage,0], guiStyle1);
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11, 11, 300, 30), textStrings[deviceLanguage,0], guiStyle1);

		// select ball
		if(myButton(new Rect(10, 45, 291, 83), botonesTextures[12], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
			gameStatus = 5;
		}
		// select background
		if(myButton(new Rect(10, 138, 291, 83), botonesTextures[0], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
			gameStatus = 6;
		}
		// mute sound button
		if(muteSound)
		{
			if(myButton(new Rect(10, 251, 291, 83), botonesTextures[17], true))
			{
				muteSound = false;
				// Muting is cleared first so that the confirmation click can be heard; the muting
				// branch plays no sound.
				if(!muteSound)	//  play the sound after calling the variable
					mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
				PlayerPrefs.SetInt("muteSound",0);
				PlayerPrefs.Save();
			}
		}
		else
		{
			if(myButton(new Rect(10, 251, 291, 83), botonesTextures[16], true))
			{
				muteSound = true;
				PlayerPrefs.SetInt("muteSound",1);
				PlayerPrefs.Save();
			}
		}
		// buttonBackDrop
		GUI.DrawTexture(new Rect(10, 344, 291, 83), guiButtons[5]);
		
		// select another language buttons
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10, 350, 300, 30), textStrings[deviceLanguage,1], guiStyle1);
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11, 351, 300, 30), textStrings[deviceLanguage,1], guiStyle1);

		// USA button
		if(deviceLanguage == 0)
			GUI.DrawTexture(new Rect(45, 380, 55, 40), flagsTextures[27]);	// usa flag
		else
		{
			if(myButton(new Rect(50, 385, 45, 30), flagsTextures[27], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
				deviceLanguage = 0;
				// Textures and strings are rebuilt at once, so this same pass and the next one
				// draw in the new language. The saved value is the index plus one.
				loadGUIgfxFromResources();
				defineTextStrings();
				PlayerPrefs.SetInt("deviceLanguage",1);
				PlayerPrefs.Save();
			}			
		}
		// ESP button
		if(deviceLanguage == 1)
			GUI.DrawTexture(new Rect(135, 380, 55, 40), flagsTextures[4]);	// esp flag
		else
		{
			if(myButton(new Rect(140, 385, 45, 30), flagsTextures[4], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
				deviceLanguage = 1;
				loadGUIgfxFromResources();
				defineTextStrings();
				PlayerPrefs.SetInt("deviceLanguage",2);
				PlayerPrefs.Save();
			}		
		}
		// BRA button
		if(deviceLanguage == 2)
			GUI.DrawTexture(new Rect(225, 380, 55, 40), flagsTextures[0]);	// bra flag
		else
		{
			if(myButton(new Rect(230, 385, 45, 30), flagsTextures[0], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
				deviceLanguage = 2;
				loadGUIgfxFromResources();
				defineTextStrings();
				PlayerPrefs.SetInt("deviceLanguage",3);
				PlayerPrefs.Save();
			}			
		}
		// Main Menu button
		if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
			gameStatus = 0;
		}
	}
	
	/// <summary>
	/// Two phases: the pause menu while unPauseCountDownTime is 0, and a three-second countdown
	/// after Continue is pressed.
	/// </summary>
	public void menu_paused()
	{
		if(unPauseCountDownTime == 0)
		{
			guiStyle1.alignment = TextAnchor.UpperCenter;
			guiStyle1.fontSize = 30;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(0,200,320,100), textStrings[deviceLanguage,10], guiStyle1);
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(1,201,320,100), textStrings[deviceLanguage,10], guiStyle1);

			// continue button
			if(myButton(new Rect(10, 344, 291, 83), botonesTextures[2], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
				// Real time keeps advancing while Time.timeScale is 0, so the countdown can run
				// during the pause.
				unPauseCountDownTime = Time.realtimeSinceStartup;
			}
			// quit this game button
			if(myButton(new Rect(10, 437, 291, 83), botonesTextures[11], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
				// Leaving to the main menu also ends the pause and restores time. Without that,
				// the next round would start frozen.
				gameStatus = 0;
				// destroy balls
				for (var i = 0; i < balls.Length; i++)
					balls[i].active = false;
				unPauseCountDownTime = 0;
				gamePaused = false;
				Time.timeScale = 1;
			}
		}
		else	// count down on
		{
			// For example, with Continue pressed at real time 100.0, the screen shows 3 until
			// 101.0, 2 until 102.0 and 1 until 103.0. After that the game resumes and the label
			// shows 0 for that last pass.
			int cd = 0;
			if(Time.realtimeSinceStartup - unPauseCountDownTime < 1)
				cd = 3;
			else if(Time.realtimeSinceStartup - unPauseCountDownTime < 2)
				cd = 2;
			else if(Time.realtimeSinceStartup - unPauseCountDownTime < 3)
				cd = 1;
			else
			{
				unPauseCountDownTime = 0;
				gamePaused = false;
				Time.timeScale = 1;
				// Restores the score saved when Escape was pressed.
				score = PlayerPrefs.GetInt("theActualScore");
			}
			guiStyle1.alignment = TextAnchor.UpperCenter;
			guiStyle1.fontSize = 30;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(0,200,320,100), textStrings[deviceLanguage,11]+cd, guiStyle1);	// continue in...
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(1,201,320,100), textStrings[deviceLanguage,11]+cd, guiStyle1);	// continue in...
		}
	}

	/// <summary>
	/// Shows one of three layouts. With no ranking (-1) it shows share, retry and menu. A score
	/// that strictly beats rankingOnlineMinScore adds a name field and a submit button. Any other
	/// score gets a "doesn't qualify" message.
	/// </summary>
	public void menu_gameOver()
	{
		guiStyle1.alignment = TextAnchor.UpperCenter;
		guiStyle1.fontSize = 37;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(0,100,320,100), textStrings[deviceLanguage,9], guiStyle1);	// GAME OVER
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(1,101,320,100), textStrings[deviceLanguage,9], guiStyle1);	// GAME OVER	
		
		guiStyle1.fontSize = 26;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(0,140,320,100), textStrings[deviceLanguage,8]+lastScore, guiStyle1);	// SCORE 
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(1,141,320,100), textStrings[deviceLanguage,8]+lastScore, guiStyle1);	// SCORE 

		// no online ranking available
		if(rankingOnlineMinScore == -1)
		{
			// share this button
			if(myButton(new Rect(10, 251, 291, 83), botonesTextures[18], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press

				challengeFriendLink();
			}
			// try again button
			if(myButton(new Rect(10, 344, 291, 83), botonesTextures[15], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
				startPlayingGame();
			}
			// main menu button
			if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
				gameStatus = 0;
			}
		}
		else
		{
			// The comparison is strict: with a minimum of 120, a score of 120 does not qualify but
			// 121 does.
			if(lastScore > rankingOnlineMinScore)
			{
				guiStyle1.fontSize = 17;
					guiStyle1.normal.textColor = Color.black;
				GUI.Label(new Rect(10,187,300,100), textStrings[deviceLanguage,12], guiStyle1);
					guiStyle1.normal.textColor = Color.white;
				GUI.Label(new Rect(11,188,300,100), textStrings[deviceLanguage,12], guiStyle1);

				// The custom skin is swapped in only for the text field and then restored, so
				// other widgets keep the default skin.
				GUISkin backupSkin = GUI.skin;
				GUI.skin = guiSkin;
				GUI.skin.textField.fontSize = 18;
				// The name is limited to 15 characters.
				submitScoreName = GUI.TextField(new Rect(38, 215, 193, 32), submitScoreName, 15);
				GUI.skin = backupSkin;
				
				// flags textures
				GUI.DrawTexture(new Rect(237, 216, 45, 30), flagsTextures[selectedCountry]);
				
				// start button
				if(myButton(new Rect(72, 257, 175, 50), botonesTextures[14], true))
				{
					// you cant submit the score introducing a non existing nick name
					if(submitScoreName == "Enter your name")
					{
						if(!muteSound)
							mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
						enterYourNameWarning = true;
					}
					else
					{	
						if(!muteSound)
							mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
						// The name is saved before posting. submitScore reads the score from
						// PlayerPrefs, where Update stored it at the end of the round.
						PlayerPrefs.SetString("submitScoreName", submitScoreName);
						PlayerPrefs.Save();				
						submitScoreStatus = 0;
						submitScoreScore = "" + score;
					
						StartCoroutine(submitScore());
						
						// Moves to the champion screen at once, without waiting for the post to
						// finish.
						gameStatus = 7;
					}
				}
				// share this button
				if(myButton(new Rect(72, 335, 175, 50), botonesTextures[18], true))
				{
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
					challengeFriendLink();
				}
				// try again button
				if(myButton(new Rect(72, 395, 175, 50), botonesTextures[15], true))
				{
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
					startPlayingGame();
				}
				// main menu button
				if(myButton(new Rect(72, 455, 175, 50), botonesTextures[6], true))
				{
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
					gameStatus = 0;
				}
			}
			else	// don't qualify for submit score
			{
				guiStyle1.fontSize = 17;
					guiStyle1.normal.textColor = Color.black;
				GUI.Label(new Rect(0,188,320,100), textStrings[deviceLanguage,13], guiStyle1);	// don't qualify
					guiStyle1.normal.textColor = Color.white;
				GUI.Label(new Rect(1,189,320,100), textStrings[deviceLanguage,13], guiStyle1);	// don't qualify

				// share this button
				if(myButton(new Rect(10, 251, 291, 83), botonesTextures[18], true))
				{
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
					challengeFriendLink();
				}
				// try again button
				if(myButton(new Rect(10, 344, 291, 83), botonesTextures[15], true))
				{
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
					startPlayingGame();
				}
				// main menu button
				if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
				{
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
					gameStatus = 0;
				}
			}
		}
	}
	
	/// <summary>
	/// Team select: name entry, a scrolling list of 32 countries and a start button that only works
	/// once a team is chosen.
	/// </summary>
	public void menu_flags()
	{
		GUI.DrawTexture(new Rect(0, 0, 320, 530), backgroundsTextures[1]);
		
		guiStyle1.fontSize = 22;
		guiStyle1.alignment = TextAnchor.MiddleCenter;
		guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,10,300,30), textStrings[deviceLanguage,6], guiStyle1);	// type your name
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,11,300,30), textStrings[deviceLanguage,6], guiStyle1);	// type your name
		
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,100,300,30), textStrings[deviceLanguage,7], guiStyle1);	// select your team
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,101,300,30), textStrings[deviceLanguage,7], guiStyle1);	// select your team
		
		guiStyle1.fontSize = 28;
		guiStyle1.alignment = TextAnchor.UpperLeft;
		
		// flags scroll rectangle		
		bool botonesActivos = false;
		// Rows accept clicks only while the pointer is inside the visible band of the list, from y
		// 130 to 425 in layout units. This stops rows scrolled out of view from catching clicks.
		if(!(mousepos.y <= 130 || mousepos.y >= 425))
			botonesActivos = true;
		// 32 rows of 50 units make a content height of 1600. Inside the scroll view, coordinates
		// are relative to the content, so mousepos is refreshed on the next line to keep myButton
		// hit tests aligned.
		flagSelectionScrollPosition = GUI.BeginScrollView (new Rect(10,130,270,295),flagSelectionScrollPosition,new Rect(0,0,250,1600),guiStyle1,guiStyle1);
		mousepos = Event.current.mousePosition;
		for(int t = 0 ; t < 32 ; t++)
		{
			// The selected row is drawn highlighted and is not a button, so clicking it again does
			// nothing.
			if(t == selectedCountry)
				GUI.DrawTexture(new Rect(0, 5+50*t, 270, 40), guiButtons[6]);
			else if(myButton(new Rect(0, 5+50*t, 270, 40), guiButtons[5], botonesActivos))
			{	
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
				selectedCountry = t;
			}
				
			GUI.DrawTexture(new Rect(0, 5+50*t, 60, 40), flagsTextures[t]);
			// country names
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(70,5+50*t,230,40), paisesStrings[t], guiStyle1);
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(71,6+50*t,230,40), paisesStrings[t], guiStyle1);
		}
		GUI.EndScrollView (); 
		
		GUISkin backupSkin = GUI.skin;
		GUI.skin = guiSkin;
		// A separate scrollbar with the custom skin drives the same offset. The numbers are
		// visible size 295 and range 0 to 1600.
		flagSelectionScrollPosition.y = GUI.VerticalScrollbar(new Rect(280, 130, 30, 295), flagSelectionScrollPosition.y, 295, 0, 1600);
		
		GUI.skin.textField.fontSize = 32;
		submitScoreName = GUI.TextField(new Rect(10, 42, 300, 50), submitScoreName, 15);

		GUI.skin = backupSkin;

		// submit flag selection button
		mousepos = Event.current.mousePosition;
		// With no team chosen, the button shows the "must select team" image and only plays a
		// click.
		if(selectedCountry == -1)
		{
			if(myButton(new Rect(10, 437, 291, 83), botonesTextures[8], true))
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
		}
		else
		{
			if(myButton(new Rect(10, 437, 291, 83), botonesTextures[13], true))
			{
				if(oneShotAudioSource.isPlaying)
					oneShotAudioSource.Stop();	// really stop intro sound
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
				// Re-arms the intro jingle for the next return to the main menu.
				playIntroSound = true;	// <-- dont forget!
				
				// Stored plus one; Awake subtracts one again.
				PlayerPrefs.SetInt("selectedCountry",selectedCountry + 1);
				PlayerPrefs.SetString("submitScoreName", submitScoreName);
				PlayerPrefs.Save();
				
				startPlayingGame();
			}
		}
	}
	
	/// <summary>
	/// Ball select. The highlight follows clicks at once, but PlayerPrefs is only written when Done
	/// is pressed.
	/// </summary>
	public void menu_balls()
	{
		// same background as the flags menu
		GUI.DrawTexture(new Rect(0, 0, 320, 530), backgroundsTextures[1]);
		
		guiStyle1.fontSize = 22;
		guiStyle1.alignment = TextAnchor.MiddleCenter;	

		// select ball text
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,10,300,30), textStrings[deviceLanguage,3], guiStyle1);	// select your ball
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,11,300,30), textStrings[deviceLanguage,3], guiStyle1);	// select your ball
		
		guiStyle1.fontSize = 20;
		guiStyle1.alignment = TextAnchor.UpperRight;		

		// balls scroll rectangle
		bool botonesActivos = false;
		// Same click-band rule as the team list, here from y 42 to 390.
		if(!(mousepos.y <= 42 || mousepos.y >= 390))
			botonesActivos = true;
		// 21 rows of 150 units need 3150 units. The content height of 3160 leaves room for the
		// 5-unit top offset.
		ballSelectionScrollPosition = GUI.BeginScrollView(new Rect(10, 42, 270, 385), ballSelectionScrollPosition, new Rect(0,0,250,3160),guiStyle1,guiStyle1);
		mousepos = Event.current.mousePosition;
		for(int t = 0 ; t < 21 ; t++)
		{
			if(t == selectedBall)	// hightlited ball
			{
				GUI.DrawTexture(new Rect(0, 5+150*t, 270, 145), guiButtons[6]);
				GUI.DrawTexture(new Rect(10, 10+150*t, 135, 135), ballsTextures[t]);
			}
			else
			{
				if(myButton(new Rect(0, 5+150*t, 270, 145), guiButtons[5], botonesActivos))
				{	
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
					selectedBallInMenu = t;
					selectedBall = t;
				}
				GUI.DrawTexture(new Rect(10, 10+150*t, 135, 135), ballsTextures[t]);
			}

			// balls text
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(150, 15+150*t, 110, 60), ballsStrings[t], guiStyle1);
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(151, 16+150*t, 110, 60), ballsStrings[t], guiStyle1);
		}
		GUI.EndScrollView (); 
		
		GUISkin backupSkin = GUI.skin;
		GUI.skin = guiSkin;
		ballSelectionScrollPosition.y = GUI.VerticalScrollbar(new Rect(280, 42, 30, 385), ballSelectionScrollPosition.y, 385, 0, 3160);
		GUI.skin = backupSkin;
		
		// submit ball selection button
		mousepos = Event.current.mousePosition;
		//	 done
		if(myButton(new Rect(10, 437, 291, 83), botonesTextures[3], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
			PlayerPrefs.SetInt("selectedBall",selectedBall);
			PlayerPrefs.Save();
			gameStatus = 4;
		}
	}
	
	/// <summary>
	/// Background select. It follows the same pattern as menu_balls, with 265-unit rows and one row
	/// per entry in backgroundsTextures.
	/// </summary>
	public void menu_backgrounds()
	{
		// same background as the flags and the balls menu
		GUI.DrawTexture(new Rect(0, 0, 320, 530), backgroundsTextures[1]);
		
		guiStyle1.fontSize = 22;
		guiStyle1.alignment = TextAnchor.MiddleCenter;	

		// select background text
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,10,300,30), textStrings[deviceLanguage,2], guiStyle1);	// select your background
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,11,300,30), textStrings[deviceLanguage,2], guiStyle1);	// select your background
		
		guiStyle1.fontSize = 20;
		guiStyle1.alignment = TextAnchor.UpperRight;		

		// backgrounds scroll rectangle
		bool botonesActivos = false;
		if(!(mousepos.y <= 42 || mousepos.y >= 390))
			botonesActivos = true;
		backgroundSelectionScrollPosition = GUI.BeginScrollView(new Rect(10, 42, 270, 385), backgroundSelectionScrollPosition, new Rect(0,0,250,3980),guiStyle1,guiStyle1);
		mousepos = Event.current.mousePosition;
		for(int t = 0 ; t < backgroundsTextures.Length ; t++)
		{
			if(t == selectedBackground)	// hightlited background
			{
				GUI.DrawTexture(new Rect(0, 5+265*t, 270, 260), guiButtons[6]);
				// The selected background is shown whole (ScaleToFit), while the others are
				// cropped to fill their square (ScaleAndCrop).
				GUI.DrawTexture(new Rect(10, 10+265*t, 250, 250), backgroundsTextures[t], ScaleMode.ScaleToFit);
			}
			else
			{
				if(myButton(new Rect(0, 5+265*t, 270, 260), guiButtons[5], botonesActivos))
				{	
					if(!muteSound)
						mixAudioSource.PlayOneShot(mixAudioClips[1]);	// boton over
					selectedBackgroundInMenu = t;
					selectedBackground = t;
				}
				GUI.DrawTexture(new Rect(10, 10+265*t, 250, 250), backgroundsTextures[t], ScaleMode.ScaleAndCrop);
			}
		}
		GUI.EndScrollView (); 
		
		GUISkin backupSkin = GUI.skin;
		GUI.skin = guiSkin;
		backgroundSelectionScrollPosition.y = GUI.VerticalScrollbar(new Rect(280, 42, 30, 385), backgroundSelectionScrollPosition.y, 385, 0, 3980);
		GUI.skin = backupSkin;
		
		// submit background selection button
		mousepos = Event.current.mousePosition;
		//	 done
		if(myButton(new Rect(10, 437, 291, 83), botonesTextures[3], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
			PlayerPrefs.SetInt("selectedBackground",selectedBackground);
			PlayerPrefs.Save();
			gameStatus = 4;
		}
	}
	
	/// <summary>
	/// Rebuilds every localized table and then points the active arrays at deviceLanguage. For a
	/// language other than 0 to 2, the previous active arrays remain in place.
	/// </summary>
	public void defineTextStrings()
	{
		// Holds 19 message slots per language. Each screen reads a fixed column, for example 9 for
		// the game-over title.
		textStrings = new string[3,19];

		textStrings[0,0] = "Options menu";
		textStrings[0,1] = "Select another language";
		textStrings[0,2] = "Choose a background";
		textStrings[0,3] = "Choose a ball";
		textStrings[0,4] = "Today's best";
		textStrings[0,5] = "Your best score: ";
		textStrings[0,6] = "Enter your name";
		textStrings[0,7] = "Choose your team";
		textStrings[0,8] = "SCORE: ";
		textStrings[0,9] = "GAME OVER";
		textStrings[0,10] = "GAME PAUSED";
		textStrings[0,11] = "Continue in ... ";
		textStrings[0,12] = "You are among today's best!";
		textStrings[0,13] = "That score don't qualify for\ntoday's best ... try again!";
		textStrings[0,14] = "Connection to server timed out...\nplease try again later";
		textStrings[0,15] = "Checking internet connection";
		textStrings[0,16] = "You are\noff line";
		textStrings[0,17] = "Connect to internet to\naccess the online ranking";
		textStrings[0,18] = "CONGRATULATIONS";

		textStrings[1,0] = "Menu de opciones";
		textStrings[1,1] = "Selecciona otro idioma";
		textStrings[1,2] = "Selecciona un fondo";
		textStrings[1,3] = "Selecciona una pelota";
		textStrings[1,4] = "Los mejores de hoy";
		textStrings[1,5] = "Tu mejor puntaje: ";
		textStrings[1,6] = "Escribe tu nombre";
		textStrings[1,7] = "Selecciona tu equipo";
		textStrings[1,8] = "PUNTAJE: ";
		textStrings[1,9] = "FIN DEL JUEGO";
		textStrings[1,10] = "JUEGO PAUSADO";
		textStrings[1,11] = "Continua en ... ";
		textStrings[1,12] = "Estas entre los mejores de hoy!";
		textStrings[1,13] = "Ese puntaje no califica para los\nmejores de hoy ... intentalo otra vez!";
		textStrings[1,14] = "Falló la conexión al server...\npor favor intentalo de nuevo mas tarde";
		textStrings[1,15] = "Comprobando conexión a internet";
		textStrings[1,16] = "Estas desconectado\nde internet";
		textStrings[1,17] = "Conectate a internet para\nacceder al ranking online";
		textStrings[1,18] = "FELICITACIONES";

		textStrings[2,0] = "Menu de opções";
		textStrings[2,1] = "Selecione outra linguagem";
		textStrings[2,2] = "Escolha um fundo";
		textStrings[2,3] = "Selecione uma bola";
		textStrings[2,4] = "Melhores de hoje";
		textStrings[2,5] = "Sua melhor pontuação: ";
		textStrings[2,6] = "Digite seu nome";
		textStrings[2,7] = "Escolha a sua equipa";
		textStrings[2,8] = "PONTOS: ";
		textStrings[2,9] = "GAME OVER";
		textStrings[2,10] = "JOJO PAUSADO";
		textStrings[2,11] = "Contínua em ... ";
		textStrings[2,12] = "Você está entre os melhores de hoje!";
		textStrings[2,13] = "Essa pontuação não qualifica para os\nmelhores de hoje ... tente novamente!";
		textStrings[2,14] = "A ligação ao servidor excedeu o tempo limite...\nTente novamente mais tarde";
		textStrings[2,15] = "Verificando conexão com a internet";
		textStrings[2,16] = "Você está desconectado\nda internet";
		textStrings[2,17] = "Conectar-se à Internet para\nacessar o ranking on-line";
		textStrings[2,18] = "PARABÉNS";

		// paises
		paises_Spanish = new string[] {
			"Brasil", "Croacia", "Mexico", "Camerun", "España", "Holanda", "Chile", "Australia", "Colombia", "Grecia", // 10
			"Costa de Marfil", "Japon", "Uruguay", "Costa Rica", "Inglaterra", "Italia", "Suiza", "Ecuador", "Francia", "Honduras", // 20
			"Argentina", "Bosnia", "Iran", "Nigeria", "Alemania", "Portugal", "Ghana", "Estados Unidos", "Belgica", "Argelia", // 30
			"Rusia", "Corea del Sur" // 32
		};

		// countries (flags)
		paises_English = new string[] {
			"Brazil", "Croatia", "Mexico", "Cameroon", "Spain", "Netherlands", "Chile", "Australia", "Colombia", "Greece", // 10
			"Ivory Coast", "Japan", "Uruguay", "Costa Rica", "England", "Italy", "Switzerland", "Ecuador", "France", "Honduras", // 20
			"Argentina", "Bosnia", "Iran", "Nigeria", "Germany", "Portugal", "Ghana", "United States", "Belgium", "Algeria", // 30
			"Russia", "South Korea" // 32
		};

		// Country order is the same in all three languages and matches flagsTextures. That index
		// is also what goes into saved prefs, score posts and share links.
		paises_Portuguese = new string[] {
			"Brasil", "Croácia", "México", "Camarões", "Espanha", "Países Baixos", "Chile", "Austrália", "Colômbia", "Grécia",
			"Costa do Marfim", "Japão", "Uruguai", "Costa Rica", "Inglaterra", "Itália", "Suíça", "Equador", "França", "Honduras",
			"Argentina", "Bósnia", "Iran", "Nigéria", "Alemanha", "Portugal", "Gana", "Estados Unidos", "Bélgica", "Argélia",
			"Rússia", "Coreia do Sul"
		};


		// balls
		balls_Spanish = new string[] {"Juega con una\npelota\ndiferente\ncada vez", "Uruguay 1930\n\nT-Model", "Italia 1934\n\nFederale\n102",
		"Francia 1938\n\nAllen", "Brasil 1950\n\nSuperball\nDuplo T", "Suiza 1954\n\nSwiss World\nChampion", "Suecia 1958\n\nTop Star",
		"Chile 1962\n\nCrack", "Inglaterra 1966\n\nChallenge\n4-Stars", "Mexico 1970\n\nTelstar\nDurlast", "Alemania 1974\n\nTelstar\nDurlast",
		"Argentina 1978\n\nTango\nRiver Plate", "España 1982\n\nTango\nEspaña", "Mexico 1986\n\nAzteca", "Italia 1990\n\nEtrusco\nUnico",
		"Estados Unidos 1994\n\nQuestra", "Francia 1998\n\nTricolore", "Corea/Japon 2002\n\nFevernova", "Alemania 2006\n\nTeamgeist",
		"Sudafrica 2010\n\nJabulani", "Brasil 2014\n\nBrazuca"};

		// Entry 0 describes the random-ball option, which matches the Random.Range(1,21) picks
		// that skip index 0.
		balls_English = new string[] {"Play with a\nrandom ball\neach game", "Uruguay 1930\n\nT-Model", "Italy 1934\n\nFederale\n102",
		"France 1938\n\nAllen", "Brazil 1950\n\nSuperball\nDuplo T", "Switzerland 1954\n\nSwiss World\nChampion", "Sweden 1958\n\nTop Star",
		"Chile 1962\n\nCrack", "England 1966\n\nChallenge\n4-Stars", "Mexico 1970\n\nTelstar\nDurlast", "Germany 1974\n\nTelstar\nDurlast",
		"Argentina 1978\n\nTango\nRiver Plate", "Spain 1982\n\nTango\nEspaña", "Mexico 1986\n\nAzteca", "Italy 1990\n\nEtrusco\nUnico",
		"United States 1994\n\nQuestra", "France 1998\n\nTricolore", "Korea/Japan 2002\n\nFevernova", "Germany 2006\n\nTeamgeist",
		"South Africa 2010\n\nJabulani", "Brazil 2014\n\nBrazuca"};
		
		balls_Portuguese = new string[] {"Jogar com\numa bola\ndiferente a\ncada jogo", "Uruguai 1930\n\nT-Model", "Itália 1934\n\nFederale\n102",
		"França 1938\n\nAllen", "Brasil 1950\n\nSuperball\nDuplo T", "Suíça 1954\n\nSwiss World\nChampion", "Suécia 1958\n\nTop Star",
		"Chile 1962\n\nCrack", "Inglaterra 1966\n\nChallenge\n4-Stars", "México 1970\n\nTelstar\nDurlast", "Alemanha 1974\n\nTelstar\nDurlast",
		"Argentina 1978\n\nTango\nRiver Plate", "Espanha 1982\n\nTango\nEspaña", "México 1986\n\nAzteca", "Itália 1990\n\nEtrusco\nUnico",
		"Estados Unidos 1994\n\nQuestra", "França 1998\n\nTricolore", "Coreia/Japão 2002\n\nFevernova", "Alemanha 2006\n\nTeamgeist",
		"África do Sul 2010\n\nJabulani", "Brasil 2014\n\nBrazuca"};
		
		// bonus strings
		string[] bonusStringsEsp = {"BONUS\nBRONCE\nCLASIFICACION", "BONUS\nBRONCE\nFINAL", "BONUS\nPLATA\nCLASIFICACION", "BONUS\nPLATA\nFINAL",
			"BONUS\nORO\nCLASIFICACION", "BONUS\nORO\nFINAL", "SUPER\nBONUS\nORO\nCAMPEON!"};
		// Seven bonus captions per language, exposed through the static bonusStrings.
		string[] bonusStringsEng = {"BONUS\nBRONZE\nQUALIFICATION", "BONUS\nBRONZE\nFINAL", "BONUS\nSILVER\nQUALIFICATION", "BONUS\nSILVER\nFINAL",
			"BONUS\nGOLD\nQUALIFICATION", "BONUS\nGOLD\nFINAL", "SUPER\nBONUS\nGOLD\nCHAMPION!"};
		string[] bonusStringsPor = {"BÔNUS\nBRONZE\nCLASSIFICAÇÃO", "BÔNUS\nBRONZE\nFINAL", "BÔNUS\nPRATA\nCLASSIFICAÇÃO", "BÔNUS\nPRATA\nFINAL",
			"BÔNUS\nOURO\nCLASSIFICAÇÃO", "BÔNUS\nOURO\nFINAL", "SUPER\nBÔNUS\nOURO\nCAMPEÃO!"};

		if(deviceLanguage == 0)
		{
			ballsStrings = balls_English;
			paisesStrings = paises_English;
			bonusStrings = bonusStringsEng;
		}
		else if(deviceLanguage == 1)
		{
			ballsStrings = balls_Spanish;
			paisesStrings = paises_Spanish;
			bonusStrings = bonusStringsEsp;
		}
		else if(deviceLanguage == 2)
		{
			ballsStrings = balls_Portuguese;
			paisesStrings = paises_Portuguese;
			bonusStrings = bonusStringsPor;
		}
	}
	
	/// <summary>
	/// Loads the splash, buttons and banners for the current language into a fresh array.
	/// Resources.Load returns null for a missing asset, and myButton skips drawing null textures.
	/// </summary>
	public void loadGUIgfxFromResources()
	{
		botonesTextures = new Texture2D[21];

		// english
		if(deviceLanguage == 0)
		{
			splashMainMenu = (Texture2D)Resources.Load("ENsplashMainMenu", typeof(Texture2D));
			botonesTextures[0] = (Texture2D)Resources.Load("buttons/ENbackground", typeof(Texture2D));
			botonesTextures[1] = (Texture2D)Resources.Load("buttons/ENbestScores", typeof(Texture2D));
			botonesTextures[2] = (Texture2D)Resources.Load("buttons/ENcontinue", typeof(Texture2D));
			botonesTextures[3] = (Texture2D)Resources.Load("buttons/ENdone", typeof(Texture2D));
			botonesTextures[4] = (Texture2D)Resources.Load("buttons/ENexitTheApp", typeof(Texture2D));
			botonesTextures[5] = (Texture2D)Resources.Load("buttons/ENhallOfFame", typeof(Texture2D));
			botonesTextures[6] = (Texture2D)Resources.Load("buttons/ENmainMenu", typeof(Texture2D));
			botonesTextures[7] = (Texture2D)Resources.Load("buttons/ENmoreGames", typeof(Texture2D));
			botonesTextures[8] = (Texture2D)Resources.Load("buttons/ENmustSelectTeam", typeof(Texture2D));
			botonesTextures[9] = (Texture2D)Resources.Load("buttons/ENoptions", typeof(Texture2D));
			botonesTextures[10] = (Texture2D)Resources.Load("buttons/ENplay", typeof(Texture2D));
			botonesTextures[11] = (Texture2D)Resources.Load("buttons/ENquitThisGame", typeof(Texture2D));
			botonesTextures[12] = (Texture2D)Resources.Load("buttons/ENselectBall", typeof(Texture2D));
			botonesTextures[13] = (Texture2D)Resources.Load("buttons/ENstartTheGame", typeof(Texture2D));
			botonesTextures[14] = (Texture2D)Resources.Load("buttons/ENsubmitScore", typeof(Texture2D));
			botonesTextures[15] = (Texture2D)Resources.Load("buttons/ENtryAgain", typeof(Texture2D));
			botonesTextures[16] = (Texture2D)Resources.Load("buttons/ENmuteSound", typeof(Texture2D));
			botonesTextures[17] = (Texture2D)Resources.Load("buttons/ENenableSound", typeof(Texture2D));
			botonesTextures[18] = (Texture2D)Resources.Load("buttons/ENchallengeFriend", typeof(Texture2D));
			botonesTextures[19] = (Texture2D)Resources.Load("buttons/ENshareThis", typeof(Texture2D));
			
			// Slot 20, the store button, and the Android banner are only loaded in the web player
			// or editor. Those are the only places menu_main and displayAds use them.
			if(Application.isWebPlayer || Application.isEditor)
			{
				androidBanner = (Texture2D)Resources.Load("banner-get-for-android-en", typeof(Texture2D));
				botonesTextures[20] = (Texture2D)Resources.Load("buttons/google-play", typeof(Texture2D));
			}
			offlineBanner = (Texture2D)Resources.Load("banner-more-games-en", typeof(Texture2D));
		}
		// spanish
		else if(deviceLanguage == 1)
		{
			splashMainMenu = (Texture2D)Resources.Load("ESsplashMainMenu", typeof(Texture2D));
			botonesTextures[0] = (Texture2D)Resources.Load("buttons/ESbackground", typeof(Texture2D));
			botonesTextures[1] = (Texture2D)Resources.Load("buttons/ESbestScores", typeof(Texture2D));
			botonesTextures[2] = (Texture2D)Resources.Load("buttons/EScontinue", typeof(Texture2D));
			botonesTextures[3] = (Texture2D)Resources.Load("buttons/ESdone", typeof(Texture2D));
			botonesTextures[4] = (Texture2D)Resources.Load("buttons/ESexitTheApp", typeof(Texture2D));
			botonesTextures[5] = (Texture2D)Resources.Load("buttons/EShallOfFame", typeof(Texture2D));
			botonesTextures[6] = (Texture2D)Resources.Load("buttons/ESmainMenu", typeof(Texture2D));
			botonesTextures[7] = (Texture2D)Resources.Load("buttons/ESmoreGames", typeof(Texture2D));
			botonesTextures[8] = (Texture2D)Resources.Load("buttons/ESmustSelectTeam", typeof(Texture2D));
			botonesTextures[9] = (Texture2D)Resources.Load("buttons/ESoptions", typeof(Texture2D));
			botonesTextures[10] = (Texture2D)Resources.Load("buttons/ESplay", typeof(Texture2D));
			botonesTextures[11] = (Texture2D)Resources.Load("buttons/ESquitThisGame", typeof(Texture2D));
			botonesTextures[12] = (Texture2D)Resources.Load("buttons/ESselectBall", typeof(Texture2D));
			botonesTextures[13] = (Texture2D)Resources.Load("buttons/ESstartTheGame", typeof(Texture2D));
			botonesTextures[14] = (Texture2D)Resources.Load("buttons/ESsubmitScore", typeof(Texture2D));
			botonesTextures[15] = (Texture2D)Resources.Load("buttons/EStryAgain", typeof(Texture2D));
			botonesTextures[16] = (Texture2D)Resources.Load("buttons/ESmuteSound", typeof(Texture2D));
			botonesTextures[17] = (Texture2D)Resources.Load("buttons/ESenableSound", typeof(Texture2D));
			botonesTextures[18] = (Texture2D)Resources.Load("buttons/ESchallengeFriend", typeof(Texture2D));
			botonesTextures[19] = (Texture2D)Resources.Load("buttons/ESshareThis", typeof(Texture2D));
			
			if(Application.isWebPlayer || Application.isEditor)
			{
				androidBanner = (Texture2D)Resources.Load("banner-get-for-android-es", typeof(Texture2D));
				botonesTextures[20] = (Texture2D)Resources.Load("buttons/google-play", typeof(Texture2D));
			}
			offlineBanner = (Texture2D)Resources.Load("banner-more-games-es", typeof(Texture2D));
		}
		// brazilian portuguese
		else if(deviceLanguage == 2)
		{
			splashMainMenu = (Texture2D)Resources.Load("ESsplashMainMenu", typeof(Texture2D));
			botonesTextures[0] = (Texture2D)Resources.Load("buttons/PTbackground", typeof(Texture2D));
			botonesTextures[1] = (Texture2D)Resources.Load("buttons/PTbestScores", typeof(Texture2D));
			botonesTextures[2] = (Texture2D)Resources.Load("buttons/PTcontinue", typeof(Texture2D));
			botonesTextures[3] = (Texture2D)Resources.Load("buttons/PTdone", typeof(Texture2D));
			botonesTextures[4] = (Texture2D)Resources.Load("buttons/PTexitTheApp", typeof(Texture2D));
			botonesTextures[5] = (Texture2D)Resources.Load("buttons/PThallOfFame", typeof(Texture2D));
			botonesTextures[6] = (Texture2D)Resources.Load("buttons/PTmainMenu", typeof(Texture2D));
			botonesTextures[7] = (Texture2D)Resources.Load("buttons/PTmoreGames", typeof(Texture2D));
			botonesTextures[8] = (Texture2D)Resources.Load("buttons/PTmustSelectTeam", typeof(Texture2D));
			botonesTextures[9] = (Texture2D)Resources.Load("buttons/PToptions", typeof(Texture2D));
			botonesTextures[10] = (Texture2D)Resources.Load("buttons/PTplay", typeof(Texture2D));
			botonesTextures[11] = (Texture2D)Resources.Load("buttons/PTquitThisGame", typeof(Texture2D));
			botonesTextures[12] = (Texture2D)Resources.Load("buttons/PTselectBall", typeof(Texture2D));
			botonesTextures[13] = (Texture2D)Resources.Load("buttons/PTstartTheGame", typeof(Texture2D));
			botonesTextures[14] = (Texture2D)Resources.Load("buttons/PTsubmitScore", typeof(Texture2D));
			botonesTextures[15] = (Texture2D)Resources.Load("buttons/PTtryAgain", typeof(Texture2D));
			botonesTextures[16] = (Texture2D)Resources.Load("buttons/PTmuteSound", typeof(Texture2D));
			botonesTextures[17] = (Texture2D)Resources.Load("buttons/PTenableSound", typeof(Texture2D));
			botonesTextures[18] = (Texture2D)Resources.Load("buttons/PTchallengeFriend", typeof(Texture2D));
			botonesTextures[19] = (Texture2D)Resources.Load("buttons/PTshareThis", typeof(Texture2D));
			
			if(Application.isWebPlayer || Application.isEditor)
			{
				androidBanner = (Texture2D)Resources.Load("banner-get-for-android-pt", typeof(Texture2D));
				botonesTextures[20] = (Texture2D)Resources.Load("buttons/google-play", typeof(Texture2D));
			}
			offlineBanner = (Texture2D)Resources.Load("banner-more-games-pt", typeof(Texture2D));
		}
	}
	
	/// <summary>
	/// Advances the click state once per OnGUI pass. Holding the button goes from 0 to 1 and then
	/// 2; releasing goes to 3 and then, on the next pass, back to 0.
	/// </summary>
	public void myButtonSetup()
	{
		if(Input.GetMouseButton(0))
		{
			if(clickState == 0)
			{
				// Cleared on each new press, so a release can only match a button that was under
				// the pointer on the press pass.
				clickDownID = 0;
				clickState = 1;
				clickDownPos = mousepos;
			}
			else if(clickState == 1)
				clickState = 2;
		}
		else
		{
			if(clickState == 1
			|| clickState == 2)
				clickState = 3;
			else if(clickState == 3)
			{
				clickState = 0;
				clickDownPos = new Vector2(-1,-1);
			}
		}
		// Each pass numbers its buttons from 1 upward in call order. That order must stay the same
		// between press and release, or the ids will not match.
		botonID = 0;
		mousepos = Event.current.mousePosition;
	}
	
	/// <summary>
	/// Draws a texture button and returns true once, on the release pass, if the press began on
	/// this button and the pointer is still over it. Dragging off the button cancels the click.
	/// </summary>
	public bool myButton(Rect botonRect, Texture2D botonTextura, bool enabled)
	{		
		// Disabled buttons still take an id, so enabling or disabling one does not shift the ids
		// of the buttons after it.
		botonID ++;
		if(botonRect.Contains(mousepos))
		{
			if(enabled)
			{
				if(clickState == 1)
					clickDownID = botonID;
				if(clickState == 2 && clickDownID == botonID)
				{
					// While held over its own button, the rectangle grows by 5 units on each side
					// as pressed feedback. For example, 10,437,291,83 becomes 5,432,301,93.
					botonRect.x = botonRect.x - 5;
					botonRect.y = botonRect.y - 5;
					botonRect.width = botonRect.width + 10;
					botonRect.height = botonRect.height + 10;
				}
				if(clickState == 3 && clickDownID == botonID)
					return true;
			}
		}
		if(botonTextura)
			GUI.DrawTexture(botonRect, botonTextura);
		return false;
	}
	
	/// <summary>
	/// Draws one to three pulsing dots centred on xPos. The counter gains 3 per second of
	/// smoothDeltaTime on each call and wraps after 3, so each dot count lasts about a third of the
	/// wrap.
	/// </summary>
	public void animatedPointsLoading(int xPos, int yPos)
	{
		string str = null;
		loadingPointsAni += 3 * Time.smoothDeltaTime;
		if(loadingPointsAni > 3)
			loadingPointsAni = 0;
		if(loadingPointsAni >= 0	&& loadingPointsAni < 1)
			str = ".";
		else if(loadingPointsAni >= 1	&& loadingPointsAni < 2)
			str = "..";
		else	str = "...";
		
		guiStyle1.fontSize = 50;		
		// The alignment is restored afterwards, but the font size and colour set here stay on
		// guiStyle1.
		TextAnchor backupAlignment = guiStyle1.alignment;
		guiStyle1.alignment = TextAnchor.UpperCenter;		
		guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(0+xPos,0+yPos,1,1), str, guiStyle1);	// shadow
		guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(1+xPos,1+yPos,1,1), str, guiStyle1);
		guiStyle1.alignment = backupAlignment;
	}
	
	/// <summary>
	/// The screen for state 31. It shows a timeout message after 10 seconds, a spinner while
	/// checking, and moves to state 33 or 32 once the check has finished.
	/// </summary>
	public void waitingForInternetConnectionCheck()
	{
		guiStyle1.alignment = TextAnchor.UpperCenter;
		// For example, a probe started at Time.time 2.0 stores 2.1, so the timeout text appears
		// after 12.1. A value of -1 passes this test once Time.time exceeds 9.
		if(checkingInternetConnection != 0 && Time.time - checkingInternetConnection > 10)	// after 10 seconds
		{
			guiStyle1.fontSize = 15;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(10,100,300,100), textStrings[deviceLanguage,14], guiStyle1);	// can not contact to our servers
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(11,101,300,100), textStrings[deviceLanguage,14], guiStyle1);	// can not contact to our servers
			
			// best memory for best score offline 
			guiStyle1.fontSize = 24;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(10,200,300,100), textStrings[deviceLanguage,5] + bestScore, guiStyle1);	// best score
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(11,201,300,100), textStrings[deviceLanguage,5] + bestScore, guiStyle1);	// best score
			
			// main menu button
			if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
				gameStatus = 0;
			}
		}
		else if(checkingInternetConnection != 0)
		{
			guiStyle1.fontSize = 18;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(10,90,300,100), textStrings[deviceLanguage,15], guiStyle1);	// Checking internet connection
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(11,91,300,100), textStrings[deviceLanguage,15], guiStyle1);	// Checking internet connection

			animatedPointsLoading(160,150);

			// main menu button
			if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
			{
				if(!muteSound)
					mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
				gameStatus = 0;
			}
		}
		else if(checkingInternetConnection == 0)
		{
			// Moves on by itself as soon as checkInternetConnection sets the flag to 0.
			if(isOnline)
			{
				gameStatus = 33;
				StartCoroutine(loadRankingOnline());
			}
			else gameStatus = 32;
		}
	}

	public void bestScoresOffLine()
	{
		// you are off line message
		guiStyle1.fontSize = 30;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,90,300,100), textStrings[deviceLanguage,16], guiStyle1);	// you are off line
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,91,300,100), textStrings[deviceLanguage,16], guiStyle1);	// you are off line
		// connect to internet message
		guiStyle1.fontSize = 20;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,117,300,100), textStrings[deviceLanguage,17], guiStyle1);	// connect to internet
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,118,300,100), textStrings[deviceLanguage,17], guiStyle1);	// connect to internet
		
		guiStyle1.alignment = TextAnchor.UpperCenter;		
		// best memory for best score offline 
		guiStyle1.fontSize = 24;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,290,300,100), textStrings[deviceLanguage,5] + bestScore, guiStyle1);	// best score
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,291,300,100), textStrings[deviceLanguage,5] + bestScore, guiStyle1);	// best score
		
		// main menu button
		if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
		{
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
			gameStatus = 0;
		}
	}
	
	/// <summary>
	/// The online "today's best" screen. It shows a message while loading or after an error, and
	/// otherwise a scrolling list of names, scores and flags.
	/// </summary>
	public void bestScoresOnLine()
	{
		if(playBestScoresSound)
		{
			playBestScoresSound = false;
			if(!muteSound)
			{						
				oneShotAudioSource.clip = mixAudioClips[8];
				oneShotAudioSource.Play();
			}
		}
		GUI.DrawTexture(new Rect(0, 0, 320, 530), backgroundsTextures[2]);
		
		guiStyle1.fontSize = 30;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,90,300,100), textStrings[deviceLanguage,4], guiStyle1);	// todays best
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,91,300,100), textStrings[deviceLanguage,4], guiStyle1);	// todays best
		
		// hall of fame button
		if(myButton(new Rect(10, 344, 291, 83), botonesTextures[5], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// really stop intro sound
			if(Application.isWebPlayer)
				Application.ExternalEval("top.location.href = '" +hallOfFameUrl+ "';");
			else	Application.OpenURL(hallOfFameUrl);
		}
		// main menu button
		if(myButton(new Rect(10, 437, 291, 83), botonesTextures[6], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// really stop intro sound
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
			gameStatus = 0;
			// Clears score and re-arms the best-scores jingle for the next visit.
			score = 0;
			playBestScoresSound = true;
		}
		
		// online ranking
		if(rankingOnlineMinScore == -1)
		{
			guiStyle1.alignment = TextAnchor.MiddleCenter;
			guiStyle1.fontSize = 15;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(10,145,300,200), rankingOnlineString[0], guiStyle1);	// ranking online
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(11,146,300,200), rankingOnlineString[0], guiStyle1);	// ranking online
		}
		else
		{
			guiStyle1.fontSize = 22;
			// The content is 265 units tall, shown through a 155-unit window and scrolled by the
			// separate bar below.
			onlineRankingScrollPosition = GUI.BeginScrollView (new Rect(10,140,270,155),onlineRankingScrollPosition,new Rect(0,0,250,265),guiStyle1,guiStyle1);
			
			guiStyle1.clipping = TextClipping.Clip;
			guiStyle1.alignment = TextAnchor.UpperLeft;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(0,10,180,300), rankingOnlineString[0], guiStyle1);
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(1,11,180,300), rankingOnlineString[0], guiStyle1);
			guiStyle1.clipping = TextClipping.Overflow;
			guiStyle1.alignment = TextAnchor.UpperRight;
				guiStyle1.normal.textColor = Color.black;
			GUI.Label(new Rect(20,10,214,300), rankingOnlineString[1], guiStyle1);
				guiStyle1.normal.textColor = Color.white;
			GUI.Label(new Rect(21,11,214,300), rankingOnlineString[1], guiStyle1);
			
			// Expects at least 10 ';'-separated entries. Each is "x" for no flag or an index into
			// flagsTextures, and each row is 25 units apart.
			string[] flagsArray = rankingOnlineString[2].Split(';');
			for(int nt = 0; nt < 10; nt++)
			{
				if(flagsArray[nt] != "x")
					GUI.DrawTexture(new Rect(239, 11+25*nt, 27, 18), flagsTextures[int.Parse(flagsArray[nt])]);
			}
			
			
			GUI.EndScrollView (); 
			GUISkin backupSkin = GUI.skin;
			GUI.skin = guiSkin;
			onlineRankingScrollPosition.y = GUI.VerticalScrollbar(new Rect(280, 140, 30, 155), onlineRankingScrollPosition.y, 155, 0, 265);
			GUI.skin = backupSkin;
		}
		
		guiStyle1.alignment = TextAnchor.UpperCenter;
		// best memory for best score offline 
		guiStyle1.fontSize = 22;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(10,305,300,100), textStrings[deviceLanguage,5] + bestScore, guiStyle1);	// best score
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(11,306,300,100), textStrings[deviceLanguage,5] + bestScore, guiStyle1);	// best score
	}
	
	/// <summary>
	/// Posts name, saved score and team index to the server. On success it forces a fresh ranking
	/// download so the new entry can appear.
	/// </summary>
	public IEnumerator submitScore()
	{
		WWWForm form = new WWWForm();
		form.AddField("name", submitScoreName);
		form.AddField("score", PlayerPrefs.GetInt("theActualScore"));
		// Sends the zero-based team index, not the plus-one value used in PlayerPrefs.
		form.AddField("flag", selectedCountry);
		WWW w = new WWW(submitScoreUrl, form);
		yield return w;
		if (w.error != null)
		{
			submitScoreStatus = 1;
			print(w.error);
		}
		else
		{
			print(w.text);
			submitScoreStatus = 2;
			// Setting the load time to 0 bypasses the 60-second throttle in loadRankingOnline.
			rankingOnlineLoadTime = 0; // this will reload the online ranking
			StartCoroutine(loadRankingOnline());
		}
	}
	
	// champion screen
	public void championScreen()
	{
		// The jingle plays once per visit; the Today's Best and Main Menu buttons re-arm it.
		if(playChampionScreenSound)
		{
			playChampionScreenSound = false;
			if(!muteSound)
			{					
				oneShotAudioSource.clip = mixAudioClips[9];
				oneShotAudioSource.Play();
			}
		}
		
		GUI.DrawTexture(new Rect(0, 0, 320, 530), championBackground);
		
		guiStyle1.alignment = TextAnchor.UpperCenter;
		guiStyle1.fontSize = 31;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(0,100,320,100), textStrings[deviceLanguage,18], guiStyle1);	// CONGRATULATIONS
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(1,101,320,100), textStrings[deviceLanguage,18], guiStyle1);	// CONGRATULATIONS
			
		guiStyle1.fontSize = 18;
			guiStyle1.normal.textColor = Color.black;
		GUI.Label(new Rect(0,140,320,100), textStrings[deviceLanguage,12], guiStyle1);	// companion text
			guiStyle1.normal.textColor = Color.white;
		GUI.Label(new Rect(1,141,320,100), textStrings[deviceLanguage,12], guiStyle1);	// companion text

		// share this button
		if(myButton(new Rect(72, 257, 175, 50), botonesTextures[19], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound
			
			// EscapeURL encodes the name for use in a query string; team index and lastScore are
			// plain integers.
			shareChampionUrl = "http://www.games-studio.example/jugglecup/champion/?n=" +WWW.EscapeURL(submitScoreName)+ "&t=" +selectedCountry+ "&s=" +lastScore;
			if(Application.isWebPlayer)
				Application.ExternalEval("top.location.href = '" +shareChampionUrl+ "';");
			else	Application.OpenURL(shareChampionUrl);
		}
		// challenge your friends button
		if(myButton(new Rect(72, 335, 175, 50), botonesTextures[18], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound

			challengeFriendLink();
		}
		// todays best only online
		if(myButton(new Rect(72, 395, 175, 50), botonesTextures[1], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound
			playChampionScreenSound = true;
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[2]);	// boton press
			// Uses the already known online status rather than probing again.
			if(isOnline)
			{
				gameStatus = 33;
				StartCoroutine(loadRankingOnline());
			}
			else gameStatus = 32;
		}
		// main menu button
		if(myButton(new Rect(72, 455, 175, 50), botonesTextures[6], true))
		{
			if(oneShotAudioSource.isPlaying)
				oneShotAudioSource.Stop();	// stop intro sound
			playChampionScreenSound = true;
			if(!muteSound)
				mixAudioSource.PlayOneShot(mixAudioClips[0]);	// boton click
			gameStatus = 0;
		}
	}
	
	/// <summary>
	/// Opens a challenge page carrying the name, team index and lastScore. The web player navigates
	/// the top frame of the hosting page, and other platforms use OpenURL.
	/// </summary>
	public void challengeFriendLink()
	{
		string challengeUrl = "http://www.games-studio.example/jugglecup/challenge/?n=" +WWW.EscapeURL(submitScoreName)+ "&t=" +selectedCountry+ "&s=" +lastScore;
		if(Application.isWebPlayer)
			Application.ExternalEval("top.location.href = '" +challengeUrl+ "';");
		else	Application.OpenURL(challengeUrl);
	}

	// check internet connection
	public IEnumerator checkInternetConnection()
	{
		isOnline = false;
		// Adding 0.1 keeps the marker nonzero even when the probe starts at Time.time 0, because 0
		// means "finished".
		checkingInternetConnection = Time.time + 0.1f;
		WWW w = new WWW(testConnectionURL);
		yield return w;
		if(w.error != null)	// if any error
		{
			rankingOnlineMinScore = -1;
			print("error #1: " + w.error);
			w = new WWW("http://www.google.com");	// then use Google
			yield return w;
			// A success, or a cross-domain policy rejection (which still means a response
			// arrived), counts as online. In that case the ranking stays unavailable at -1.
			if(w.error == null || w.error == "Rejected because no crossdomain.xml policy file was found")	// if no error connecting to Google then there is internet but our server is not responding
			{
				isOnline = true;	// online without ranking
				print("theres internets, but our server dont respond... so sad");
			}
			else print("error #2: " + w.error);
			checkingInternetConnection = 0;
		}
		else	// if no error
		{
			print("w.text: " + w.text);
			
			checkingInternetConnection = 0;
			isOnline = true;
			// Loads the ranking right away, so the best-scores screen usually has data by the time
			// it opens.
			StartCoroutine(loadRankingOnline());
		}
	}

	/// <summary>
	/// Downloads the day marker and the ranking, at most once per 60 seconds unless
	/// rankingOnlineLoadTime is 0. For example, the text "5,A;B,300;250,x;3,120" gives a minimum of
	/// 120, names "A ... " and "B ... ", and scores 300 and 250. If the server day is 6, the
	/// minimum becomes 0.
	/// </summary>
	public IEnumerator loadRankingOnline()
	{
		if(rankingOnlineLoadTime == 0		// its the first time enter
		|| Time.time - rankingOnlineLoadTime > 60)	// or after 1 minute the ranking will be loaded again
		{
			rankingOnlineMinScore = -1;
			rankingOnlineString[0] = "loading ...";
			int serverHoy = -1;
			WWW w = new WWW(serverHoyURL);
			yield return w;
			if(w.error != null)
			{
			}
			else serverHoy = int.Parse(w.text);
			w = new WWW(rankingURL);
			yield return w;
			if(w.error != null)
			{
				rankingOnlineString[0] = "error connecting\nto the database ...\ntry again later.";
				rankingOnlineLoadTime = Time.time;
				rankingOnlineMinScore = -1;
			}
			else if(w.text == "NO")	// service offline
			{
				rankingOnlineString[0] =  "the online ranking is not\navailable at the moment ...\nsorry.";
				// After "NO", the stored -1 means Time.time+1 exceeds 60 once Time.time passes 59,
				// so the next call retries.
				rankingOnlineLoadTime = -1;
				rankingOnlineMinScore = -1;
			}
			else
			{
				// Splits on the comma character. Fields 1 and 2 use ';' between entries, which
				// become line breaks for the list labels.
				string[] rankingOnlineArray = w.text.Split(","[0]);
				rankingOnlineMinScore = int.Parse(rankingOnlineArray[4]);
				rankingOnlineString[0] = rankingOnlineArray[1].Replace(";", " ... \n");	// rankingOnlineString[0] = nombre
				rankingOnlineString[1] = rankingOnlineArray[2].Replace(";", "\n");	// rankingOnlineString[1] = puntos
				rankingOnlineString[2] = rankingOnlineArray[3];	// rankingOnlineString[2] = banderas
				print(rankingOnlineArray[3]);
				rankingOnlineLoadTime = Time.time;

				// the ranking is from another day, so any score qualifies
				if(serverHoy != -1 && int.Parse(rankingOnlineArray[0]) != serverHoy)
					rankingOnlineMinScore = 0;
			}
		}
	}

	/// <summary>
	/// Quick successive bonus hits raise the pitch by a shrinking step. From 1 it goes to 1.075,
	/// then 1.145, then 1.21, and it resets to 1 after a 1.8-second gap.
	/// </summary>
	public void playHitBonusZoneSound()
	{
		if(!muteSound)
		{
			// pitch up
			if(Time.time - bonusPitchTime < 1.8f)	// the time frame
			{
				// Steps are only added while the pitch is at most 2, so the last step can leave it
				// slightly above 2.
				if(bonusPitch <= 2)	// if the bonus pitch hasn't reach the limit pitch up one notch
					bonusPitch += bonusPitchMinus;
				bonusPitchMinus -= 0.005f;
			}
			else	// out of the time frame
			{
				bonusPitch = 1;	// reset
				bonusPitchMinus = 0.075f;
			}
			bonusPitchTime = Time.time;
			bonusAudioSource.pitch = bonusPitch;
			print("bonus pitch" + bonusPitchTime);
			bonusAudioSource.PlayOneShot(mixAudioClips[5]);	// bonus
		}
	}

	public void playVivaSound()
	{
		if(!muteSound)
		{
			// The int overload of Random.Range excludes the maximum, so any clip in vivaAudioClips
			// can be chosen.
			oneShotAudioSource.clip = vivaAudioClips[Random.Range(0,vivaAudioClips.Length)];
			oneShotAudioSource.Play();
		}
	}
	
	public void playVivaLoopSound()
	{
		if(!muteSound)
		{
			loopAudioSource.Play();
		}
	}
	
	public void stopVivaLoopSound()
	{
		// Stops the loop regardless of muteSound, so a loop started before muting can still be
		// stopped.
		loopAudioSource.Stop();
	}
	
	public void playHitWallSound()
	{
		if(!muteSound)
			mixAudioSource.PlayOneShot(mixAudioClips[4]);	// ball hit wall sound
	}

	public void playPitoSound()
	{
		// Cuts off any jingle on the one-shot source, such as the intro, before the whistle.
		if(oneShotAudioSource.isPlaying)
			oneShotAudioSource.Stop();
		if(!muteSound)
			mixAudioSource.PlayOneShot(mixAudioClips[6]);	// whistle start sound
	}

	public void playKickBallSound()
	{
		if(!muteSound)
			mixAudioSource.PlayOneShot(mixAudioClips[3]);	// kick ball sound
	}
}
