/*
 * Runs one level's HUD, wave progression and countdown through PlayerPrefs and public static flags
 * that other scripts can read or set. Start resets the statics, loads textures from Resources,
 * finds the five wave objects and calls WaveReset(1). OnGUI then shows the objective for five
 * seconds before setting isStart, which gates both the countdown in Update and the HUD. Update
 * moves to the next wave when CurrentScore passes a threshold for the current WavePoints value,
 * and WaveReset sets that wave's time limit, bird target and this object's position. OnGUI also
 * draws the pause, game-over and level-complete panels, whose buttons reload scenes.
 */
using UnityEngine;

public class GameGUI : MonoBehaviour {

	private Texture2D Pauselogo;
	private Texture2D transparentBG;
	private Texture2D pauseDB;
	private Texture2D GameOverDB;
	private Texture2D LevelCompleteDB;
	private Texture2D texResume;
	private Texture2D ButtonStand2;
	private Texture2D ButtonStand3;
	private Texture2D texRestart;
	private Texture2D texMainMenu;
	private Texture2D next;
	private Texture2D ScoreBG;
	/// <summary>
	/// Holds the loaded scene name, set in Start; WaveReset and the Next button compare it against
	/// "Crow", "Pigeon" and "Duck".
	/// </summary>
	public static string levelName = string.Empty;
	private Texture2D Objective;
	private Texture2D TargetIcon;
	private Texture2D ScoreIcon;
	private Texture2D WavepointIcon;
	private Texture2D ClockIcon;
	/// <summary>
	/// Start clears these static flags so a value left over from a previous scene is not shown;
	/// OnGUI draws a banner for showNextWave and showFinalWave.
	/// </summary>
	public static bool showNextWave ;
	public static bool showHeadShoot ;
	public static bool showFinalWave ;
	private Texture2D texNextWave;
	private Texture2D texFinalWave;
	private Texture2D texGameOver;
	/// <summary>
	/// Birds counted in the current wave against TotalBirds; WaveReset sets Bird back to zero, and
	/// OnGUI prints the pair as Bird/TotalBirds.
	/// </summary>
	public static int Bird;
	public static int TotalBirds;
	/// <summary>
	/// Seconds the objective texture stays up before play starts; OnGUI counts it down on repaint
	/// events only.
	/// </summary>
	private float startTime = 5.0f;
	/// <summary>
	/// Remaining seconds for the current wave. Start's call to WaveReset(1) replaces the initial 10
	/// with 50, and each later wave sets a fresh limit rather than adding to what is left.
	/// </summary>
	private float TotalTime = 10;
	/// <summary>
	/// Static values survive scene reloads, which is why Start sets all three back to false.
	/// </summary>
	public static bool isPause;
	public static bool isGameOver;
	public static bool isLevelComplete;
	private bool isStart;
	public GUISkin guiSkin;
	private float temp;
	private float PauseStart;
	/// <summary>
	/// Accumulates seconds spent paused, measured from PauseStart each time a pause ends.
	/// </summary>
	private float PausedTime;
	public static int hitted;
	private int total;
	private float displayMinutes;
	private float displaySeconds;
	private float roundedRestSeconds;
	private GameObject wavePoint1;
	private GameObject wavePoint2;
	private GameObject wavePoint3;
	private GameObject wavePoint4;
	private GameObject wavePoint5;
	public Gun zoom1;



	private void Awake()
	{
		// A fresh load of the scene always starts at wave 1 with zero score; the wave thresholds
		// in Update depend on these values.
		PlayerPrefs.SetInt("WavePoints",1);
		PlayerPrefs.SetInt("CurrentScore",0);
		PlayerPrefs.Save();
		
		// to mute/unmute
		if (PlayerPrefs.GetString("Sound") == "enabled") {
			AudioListener.pause = false;
		}
		
		// Any other stored value leaves the listener as it was here; Start then mutes it unless
		// the value is exactly "enabled", so a missing key also mutes.
		if (PlayerPrefs.GetString("Sound") == "muted") {
			AudioListener.pause= true;
		}
	}
	// Use this for initialization
	void Start () {
		AdsManager.HideBanner ();

		if (PlayerPrefs.GetString("Sound") == "enabled") {
			AudioListener.pause = false;
		} else {
			AudioListener.pause = true;
		}

		isPause=false;
		isGameOver=false;
		isLevelComplete=false;
		isStart=false;
		// Font size scales with the shorter screen side; see GetFontSize.
		guiSkin.customStyles[0].fontSize =  GetFontSize(36); 
		ButtonStand2 = Resources.Load ("Stand2") as Texture2D;
		ButtonStand3 = Resources.Load ("Stand3") as Texture2D;
		Pauselogo = Resources.Load ("Bt_Pause") as Texture2D;
		transparentBG = Resources.Load ("Semi-Transparent Black") as Texture2D;
		pauseDB = Resources.Load ("Game-Paused") as Texture2D;
		GameOverDB = Resources.Load ("game-Over") as Texture2D;
		LevelCompleteDB = Resources.Load ("LevelComplete") as Texture2D;
		texResume= Resources.Load ("resume") as Texture2D;
		texRestart= Resources.Load ("retry") as Texture2D;
		texMainMenu= Resources.Load ("menu") as Texture2D;
		next= Resources.Load ("Next") as Texture2D;
		ScoreBG = Resources.Load ("BackBoard") as Texture2D;
		TargetIcon = Resources.Load ("TargetIcon") as Texture2D;
		ClockIcon= Resources.Load ("clockIcon") as Texture2D;
		ScoreIcon = Resources.Load ("cash-stack") as Texture2D;
		WavepointIcon = Resources.Load ("WAVE") as Texture2D;
		
		texNextWave = Resources.Load ("NewWaves") as Texture2D;
		texFinalWave = Resources.Load ("FinalWave") as Texture2D;
		
		// GameObject.Find returns only active objects, so the five wave roots must be active when
		// the scene starts; WaveReset then deactivates all but one.
		wavePoint1 = GameObject.Find("Wave1");
		wavePoint2 = GameObject.Find("Wave2");
		wavePoint3 = GameObject.Find("Wave3");
		wavePoint4 = GameObject.Find("Wave4");
		wavePoint5 = GameObject.Find("Wave5");




		
		
		
		levelName = Application.loadedLevelName;

			        // Wave 1 does not increment WavePoints, so it stays at the 1 written in Awake.
			        WaveReset (1);
		
		showNextWave=false;
		showHeadShoot = false;
		showFinalWave = false;
		
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
	

		
		
		// Nothing here runs until OnGUI has finished the five-second objective display.
		if (isStart)
		{
		if((!isPause)&&(!isGameOver)&&(!isLevelComplete))
		{
		TotalTime -= Time.deltaTime; 
			
		// Rounding up keeps the display on the second being counted: 49.3 seconds left shows as
		// 50, and zero appears only once the time is fully spent.
		roundedRestSeconds = Mathf.CeilToInt(TotalTime);
			
		if (roundedRestSeconds > 0)
		{
      		// For example, 75 seconds gives 1 minute and 15 seconds, shown as 01:15.
      		displaySeconds = roundedRestSeconds % 60;
    		displayMinutes = Mathf.FloorToInt(roundedRestSeconds / 60);
		}
			
		else if (roundedRestSeconds <= 0 && !isPause)
		{
		// Running out of time sets isGameOver, which stops this countdown and hides the HUD.
		// Setting timeScale to 0 freezes time-scaled motion until a game-over button restores it.
		isGameOver = true;
		AdsManager.ShowAdmobInterstitial();
    	displaySeconds = 0;
    	displayMinutes = 0;
		Time.timeScale = 0;
		}


		}
		
			
		
		
		
		
		// Escape toggles pause unless the game is over; the condition does not check
		// isLevelComplete.
		if((Input.GetKeyUp(KeyCode.Escape))&&(!isGameOver))
		{
		isPause= !isPause;
			
		if(isPause)
		{
		AdsManager.ShowAdmobInterstitial();
		PauseStart= Time.time;
		}	
			
		if(!isPause)
		{
		isPause=false;
		// PausedTime adds up the time spent paused.
		PausedTime = (Time.time - PauseStart)+ PausedTime;
		}
		
		}
		
		// Each threshold is paired with the current WavePoints value, and WaveReset increments
		// WavePoints, so each wave change fires only once. For example, a score of 6 on wave 1
		// moves to wave 2, and the next change then needs a score above 20.
		if((PlayerPrefs.GetInt("CurrentScore")>5)&&(PlayerPrefs.GetInt("WavePoints") == 1))
		{
		WaveReset (2);
		}
		
		if((PlayerPrefs.GetInt("CurrentScore")>20)&&(PlayerPrefs.GetInt("WavePoints") == 2))
		{
		WaveReset(3);
		}
		if((PlayerPrefs.GetInt("CurrentScore")>40)&&(PlayerPrefs.GetInt("WavePoints") == 3))
		{
		WaveReset(4);
		}
		if((PlayerPrefs.GetInt("CurrentScore")>65)&&(PlayerPrefs.GetInt("WavePoints") == 4))
		{
		WaveReset(5);
		}

		}

		
	}	
	
	
	
	
	
	/// <summary>
	/// Switches to the given wave. It deactivates all five wave roots and enables the matching one,
	/// sets TotalTime and TotalBirds, repositions this object (and rotates it for wave 1) and sets
	/// Bird to zero. A value outside 1 to 5 only deactivates the roots and updates the prefs.
	/// </summary>
	void WaveReset (int wave) {

		if (zoom1.Zooming)
		{
			zoom1.Zoom();
		}
		Bird=0;

		wavePoint1.SetActive(false);
		wavePoint2.SetActive(false);
		wavePoint3.SetActive(false);
		wavePoint4.SetActive(false);
		wavePoint5.SetActive(false);
		
		if (wave == 1)
		{
		
		TotalTime = 50;
		TotalBirds=2; 
		wavePoint1.SetActive(true);
			
			// Only wave 1 chooses the objective texture, and only for these three level names; it
			// is drawn only during the opening countdown.
			if(levelName == "Crow")
			{
      			Objective = Resources.Load ("CrowText") as Texture2D;
				this.transform.position = new Vector3 (197,21.0f,246);
				this.transform.eulerAngles = new Vector3(0, 50, 0);
			}

			else if(levelName == "Pigeon")
			{
      			Objective = Resources.Load ("PigonText") as Texture2D;
				this.transform.position = new Vector3 (156,22,274);
				this.transform.eulerAngles = new Vector3(0, -10, 0);
			}

			else if(levelName == "Duck")
			{
      			Objective = Resources.Load ("DuckText") as Texture2D;
				this.transform.position = new Vector3 (147,33,260);
			}


		}
	
		
		else if (wave == 2)
		{
		TotalTime = 60;
		TotalBirds=3;
		wavePoint2.SetActive(true);	
			
						
			if(levelName == "Crow")
			{
				this.transform.position = new Vector3 (152,28,242);
			}
			
			else if(levelName == "Pigeon")
			{
				this.transform.position = new Vector3 (165,27,268);
			}
			
			else if(levelName == "Duck")
			{
				this.transform.position = new Vector3 (170,26,252);
			}
			

		}
		
		
		else if (wave == 3)
		{
		TotalTime = 80;
		// Waves 3 to 5 use the same position in every level.
		this.transform.position = new Vector3 (167,16.489f,302);
		TotalBirds=4;
		wavePoint3.SetActive(true);			
		}
		

		else if (wave == 4)
		{
		TotalTime = 100;
		this.transform.position = new Vector3 (177,22.489f,229);
		TotalBirds=5;
		wavePoint4.SetActive(true);			
		}
		
		else if (wave == 5)
		{
			TotalTime = 100;
		this.transform.position = new Vector3 (174,28,243);
		TotalBirds=6;
		wavePoint5.SetActive(true);
			
		}
		
		// WavePoints is advanced here rather than by the caller, which is what keeps each
		// threshold in Update from firing twice.
		if (wave != 1)
		{
		PlayerPrefs.SetInt("WavePoints",PlayerPrefs.GetInt("WavePoints")+1);
		PlayerPrefs.Save();
		}
		
		// TotalCash only ever rises: at each wave change it takes CurrentScore when that is
		// larger.
		if (PlayerPrefs.GetInt("CurrentScore")>PlayerPrefs.GetInt("TotalCash"))
		{
		PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("CurrentScore"));
		}

	}
	
	/// <summary>
	/// Draws the opening objective, the wave banners, the HUD and whichever panels the static flags
	/// select; buttons here change those flags and load scenes.
	/// </summary>
	void OnGUI(){
		
		// OnGUI may run several times per frame, so startTime only counts down on the repaint,
		// which comes once a frame.
		if (startTime > 0)  
    	{
        	if (Event.current.type == EventType.Repaint)
        	{
        	startTime -= Time.deltaTime; 
        	}
			// isStart stays false until the countdown passes zero, which holds off both the HUD
			// and the timer in Update.
			isStart=false;
			GUI.DrawTexture(new Rect(Screen.width * 0.3f, Screen.height *0.3f , Screen.width *0.4f, Screen.height *0.4f), Objective);
    	}
		
    	else 
    	{
      		isStart=true;
		}
		
		
		
		// Banners are drawn whenever their flags are set, even before isStart, and both use the
		// same screen rectangle.
		if(showNextWave)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height *0.05f , Screen.width *0.2f, Screen.height *0.15f), texNextWave);
		}
		if(showFinalWave)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height *0.05f , Screen.width *0.2f, Screen.height *0.15f), texFinalWave);
		}


		if (isStart)
		{

		// The pause button always sets pause rather than toggling it; only Resume or Escape clear
		// it.
		if(GUI.Button(new Rect(Screen.width * 0.89f, Screen.height *0.02f , Screen.width *0.1f, Screen.height *0.1f), Pauselogo,guiSkin.customStyles[0]))
		{
		isPause= true;
		PauseStart= Time.time;
		AdsManager.ShowAdmobInterstitial();
		}
		

		// Setting GUI.skin affects only controls drawn after it in this call; the pause button
		// above passes customStyles[0] explicitly.
		GUI.skin = guiSkin;
		
		// The four HUD rows are stacked in steps of 6% of screen height: birds, score, wave number
		// and remaining time.
		if ((!isPause)&&(!isGameOver)&&(!isLevelComplete))
		{
		GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height *0.02f , Screen.width *0.12f, Screen.height *0.05f), ScoreBG);
		GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height *0.025f , Screen.width *0.022f, Screen.height *0.04f), TargetIcon);
		GUI.Label(new Rect(Screen.width * 0.08f, Screen.height *0.03f , Screen.width *0.1f, Screen.height *0.5f),Bird+"/"+TotalBirds, guiSkin.customStyles[0]);
		
				
		GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height *0.08f , Screen.width *0.12f, Screen.height *0.05f), ScoreBG);
		GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height *0.085f , Screen.width *0.027f, Screen.height *0.04f), ScoreIcon);
		GUI.Label(new Rect(Screen.width * 0.08f, Screen.height *0.09f , Screen.width *0.05f, Screen.height *0.06f), ""+PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[0]);
		
		
		GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height *0.14f , Screen.width *0.12f, Screen.height *0.05f), ScoreBG);
		GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height *0.145f , Screen.width *0.027f, Screen.height *0.04f), WavepointIcon);
		GUI.Label(new Rect(Screen.width * 0.08f, Screen.height *0.15f , Screen.width *0.05f, Screen.height *0.06f), ""+PlayerPrefs.GetInt("WavePoints"), guiSkin.customStyles[0]);
		
		
		GUI.DrawTexture(new Rect(Screen.width * 0.02f, Screen.height *0.2f , Screen.width *0.12f, Screen.height *0.05f), ScoreBG);
		GUI.DrawTexture(new Rect(Screen.width * 0.03f, Screen.height *0.205f , Screen.width *0.027f, Screen.height *0.04f), ClockIcon);
		GUI.Label(new Rect(Screen.width * 0.08f, Screen.height *0.21f , Screen.height *0.05f, Screen.height *0.06f),  string.Format("{0:00}:{1:00}",displayMinutes,displaySeconds), guiSkin.customStyles[0]);
		}
		
	

		if(isPause)
		{
			// Pausing only stops the countdown in Update; Time.timeScale is not changed here.
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height *0f , Screen.width *1f, Screen.height *1f), transparentBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height *0.15f , Screen.width *0.5f, Screen.height *0.7f), pauseDB);


				if(GUI.Button(new Rect(Screen.width * 0.38f, Screen.height *0.6f , Screen.width *0.2f, Screen.height *0.2f), texResume,guiSkin.customStyles[0]))

				{
				isPause=false;
				// Resume adds the paused span to PausedTime the same way the Escape toggle does.
				PausedTime = (Time.time - PauseStart)+ PausedTime;
				}	

		
				if(GUI.Button(new Rect(Screen.width * 0.3f, Screen.height *0.43f , Screen.width *0.2f, Screen.height *0.2f), texRestart,guiSkin.customStyles[0]))
				{
				isPause=false;
				// Reloading runs Awake and Start again, which reset the score, the wave and the
				// static flags.
				Application.LoadLevel(Application.loadedLevel);
				}
				
				if(GUI.Button(new Rect(Screen.width * 0.5f, Screen.height *0.43f , Screen.width *0.2f, Screen.height *0.2f), texMainMenu,guiSkin.customStyles[0]))
				{
				isPause=false;
				Application.LoadLevel(0);
				}
		}
		
		
		if(isLevelComplete)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height *0f , Screen.width *1f, Screen.height *1f), transparentBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height *0.15f , Screen.width *0.5f, Screen.height *0.7f), LevelCompleteDB);


				// Next loads Duck after Pigeon and Crow after Duck; in any other level it only
				// clears the flag.
				if(GUI.Button(new Rect(Screen.width * 0.43f, Screen.height *0.63f , Screen.width *0.17f, Screen.height *0.17f), next,guiSkin.customStyles[0]))
				{
				isLevelComplete=false;
				
				if(levelName == "Pigeon")
				{
				Application.LoadLevel("Duck");
				}

				else if(levelName == "Duck")
				{
				Application.LoadLevel("Crow");
				}

				}
				
				if(GUI.Button(new Rect(Screen.width * 0.3f, Screen.height *0.45f , Screen.width *0.17f, Screen.height *0.17f), texRestart,guiSkin.customStyles[0]))
				{
				isLevelComplete=false;
				Application.LoadLevel(Application.loadedLevel);
				}
				
				if(GUI.Button(new Rect(Screen.width * 0.55f, Screen.height *0.45f , Screen.width *0.17f, Screen.height *0.17f), texMainMenu,guiSkin.customStyles[0]))
				{
				isLevelComplete=false;
				Application.LoadLevel(0);
				}

			
		}
		
		if(isGameOver)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height *0f , Screen.width *1f, Screen.height *1f), transparentBG);
			GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height *0.15f , Screen.width *0.5f, Screen.height *0.7f), GameOverDB);

		
				
				if(GUI.Button(new Rect(Screen.width * 0.325f, Screen.height *0.55f , Screen.width *0.14f, Screen.height *0.14f), texRestart,guiSkin.customStyles[0]))
				{
				isGameOver=false;
				// Game over froze the time scale, and the engine keeps it across scene loads.
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
				}
			
			
				if(GUI.Button(new Rect(Screen.width * 0.555f, Screen.height *0.55f , Screen.width *0.14f, Screen.height *0.14f), texMainMenu,guiSkin.customStyles[0]))
				{
				isGameOver=false;
				Time.timeScale = 1;
				Application.LoadLevel(0);
				}
		}

		}
		
	}
	
	int 
    GetFontSize(int Ratio)
    {
       // Uses integer division: a 1920×1080 screen with Ratio 36 gives 1080 / 36 = 30.
       return  (Mathf.Min(Screen.width, Screen.height) / Ratio)  ;
    }
}
