/*
 * Draws a bird selection screen with Unity's immediate-mode GUI, which OnGUI redraws every frame.
 * Start caches the screen size, builds the layout rectangles once from it, reads saved progress
 * from the PlayerPrefs key "Level" and loads each style's textures from Resources. Clicking a bird
 * slot stores a scene name in levelName and sets playCheck by comparing saved progress with that
 * slot's threshold. The Play button loads the stored scene only when playCheck is set and the name
 * is "Duck", "Pigeon" or "Crow". It also starts a spinner coroutine, and OnDestroy stops the
 * spinner.
 */
using UnityEngine;
using System.Collections;

public class SelectionBird : MonoBehaviour {

	/// <summary>
	/// Screen width and height captured in Start; every layout fraction in OnGUI except the back
	/// button is taken of these values.
	/// </summary>
	int w;
	int h;
	public Texture2D BG;
	public GUIStyle PlayHide;
	public GUIStyle Play;
	public GUIStyle Duck;
	public GUIStyle Pigeon;
	public GUIStyle Crow;
	public GUIStyle Hawk;
	public GUIStyle mLockStyle;

	Rect DuckRect;
	Rect PigeonRect;
	Rect CrowRect;
	Rect HawkRect;
	Rect PlayRect;

	public Texture2D Tittle;
	public Texture2D LoadingTex;

	private Texture2D Bird;
	bool Loading;
	string levelName;
	bool playCheck;
	public GUISkin guiSkin;
	public AudioClip playClickSound;
	int highest_level_achieved;
	public Texture2D backBtn;

	public int btnx;
	public int btny;

	// Use this for initialization
	void Start () 
	{
		AdsManager.ShowBanner ();

		w = Screen.width;
		h = Screen.height;
		levelName = "Duck";
		playCheck = false;
		Loading = false;
		// GetInt returns 0 when the key is missing, so on a first run no slot passes its
		// threshold.
		highest_level_achieved = PlayerPrefs.GetInt("Level");

		// Width and height are both w*0.18, so slots are square; on a 1280x720 screen PigeonRect
		// is (128, 273.6, 230.4, 230.4).
		PigeonRect = new Rect (w*0.1f, h*0.38f, w*0.18f,w*0.18f);
		DuckRect = new Rect (w*0.3f, h*0.38f, w*0.18f,w*0.18f);
		CrowRect = new Rect (w*0.5f, h*0.38f, w*0.18f,w*0.18f);
		HawkRect = new Rect (w*0.7f, h*0.38f, w*0.18f,w*0.18f);
		PlayRect = new Rect (w*0.75f, h*0.885f, w*0.2f,w*0.07f);

		Duck.normal.background = Resources.Load("Duck") as Texture2D;
		Duck.hover.background = Resources.Load("Duck") as Texture2D;
		Duck.active.background = Resources.Load("Duck") as Texture2D;

		Pigeon.normal.background = Resources.Load("Pigeon") as Texture2D;
		Pigeon.hover.background = Resources.Load("Pigeon") as Texture2D;
		Pigeon.active.background = Resources.Load("Pigeon") as Texture2D;

		Crow.normal.background = Resources.Load("Crow") as Texture2D;
		Crow.hover.background = Resources.Load("Crow") as Texture2D;
		Crow.active.background = Resources.Load("Crow") as Texture2D;

		Hawk.normal.background = Resources.Load("Hawk") as Texture2D;
		Hawk.hover.background = Resources.Load("Hawk") as Texture2D;
		Hawk.active.background = Resources.Load("Hawk") as Texture2D;

		Play.normal.background = Resources.Load("Playy") as Texture2D;
		Play.hover.background = Resources.Load("Playy") as Texture2D;
		Play.active.background = Resources.Load("Playy") as Texture2D;

		mLockStyle.normal.background = Resources.Load("lock") as Texture2D;

		PlayHide.normal.background = Resources.Load("Play_locked") as Texture2D;
	}

	void OnGUI ()
	{
		GUI.DrawTexture (new Rect(0, 0, w , h ), BG);
		GUI.DrawTexture (new Rect(w*0.06f, h*0.07f, w*0.9f , h*0.82f), Tittle);

        // The boxes draw each bird's artwork; the buttons that follow use the same rectangles and
        // detect the clicks.
        GUI.Box(new Rect(w * 0.1f, h * 0.38f, w * 0.18f, w * 0.18f), string.Empty, Pigeon);
		GUI.Box(new Rect(w*0.3f, h*0.38f, w*0.18f,w*0.18f), string.Empty, Duck);
		GUI.Box(new Rect(w*0.5f, h*0.38f, w*0.18f,w*0.18f), string.Empty, Crow);
		GUI.Box(new Rect(w*0.7f, h*0.38f, w*0.18f,w*0.18f), string.Empty, Hawk);
		// Thresholds are Pigeon 1, Duck 2, Crow 3 and Hawk 4, and each click recomputes playCheck.
		// With Level 2, clicking Duck sets it true and then clicking Crow sets it false again.
		if (GUI.Button (PigeonRect, Bird, guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint (playClickSound, transform.position);
			levelName = "Pigeon";
			if (highest_level_achieved >= 1) {
				playCheck = true;
			} else {
				playCheck = false;
			}

		}
		if (GUI.Button (DuckRect, Bird, guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint (playClickSound, transform.position);
			levelName = "Duck";
			if (highest_level_achieved >= 2) {
				playCheck = true;
			} else {
				playCheck = false;
			}
		}
		if (GUI.Button (CrowRect, Bird, guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint (playClickSound, transform.position);
			levelName = "Crow";
			if (highest_level_achieved >= 3) {
				playCheck = true;
			} else {
				playCheck = false;
			}
		}
		if (GUI.Button (HawkRect, Bird , guiSkin.customStyles[0]))
		{
			AudioSource.PlayClipAtPoint (playClickSound, transform.position);
			levelName = "NULL";
			if (highest_level_achieved >= 4) {
				playCheck = true;
			} else {
				playCheck = false;
			}
		}

		// Loading is set before the scene load so the loading texture is drawn while this object
		// lives and OnDestroy knows to stop the spinner.
		if (GUI.Button (PlayRect, Bird, guiSkin.customStyles[0])) {
			if(levelName == "Duck" || levelName == "Pigeon" || levelName == "Crow")
			{
				if (playCheck)
				{
					AudioSource.PlayClipAtPoint (playClickSound, transform.position);
					Loading = true;
					StartCoroutine(showLoadingLevels());
					Application.LoadLevel (levelName); 
				}
			}
		}

		// Unlike the other controls, this rectangle is computed from Screen each frame rather than
		// from the cached w and h.
		if (GUI.Button (new Rect (Screen.width * 0.02f, Screen.height * 0.857f, Screen.width * 0.3f, Screen.width * 0.3f), backBtn, guiSkin.customStyles[0]))
		{
			Application.LoadLevel ("MainMenu");
		}

		// Drawn after the Play button in the same rectangle, so the art showing whether Play is
		// available sits over it.
		if (playCheck) 
		{
			GUI.Box(new Rect(w*0.75f, h*0.885f, w*0.2f,w*0.07f), string.Empty, Play);
		}
		else
		{
			GUI.Box(new Rect(w*0.75f, h*0.885f, w*0.2f,w*0.07f), string.Empty, PlayHide);
		}

		// Lock overlays start at h*0.33, 5% of screen height above the slots. Pigeon has no
		// overlay.
		if(highest_level_achieved<2)
		{
			GUI.Box (new Rect(w*0.3f, h*0.33f, w*0.18f,w*0.18f),  string.Empty, mLockStyle);
		}

		if(highest_level_achieved<3)
		{
			GUI.Box (new Rect(w*0.5f, h*0.33f, w*0.18f,w*0.18f),  string.Empty, mLockStyle);
		}

		if(highest_level_achieved<4)
		{
			GUI.Box (new Rect(w*0.7f, h*0.33f, w*0.18f,w*0.18f),  string.Empty, mLockStyle);
		}

		// Drawn last so the loading image covers everything else.
		if (Loading)
		{
			GUI.DrawTexture (new Rect (w*0.4f, h*0.4f, w*0.3f,h*0.1f), LoadingTex);
		}
	}

	/// <summary>
	/// Shows the native spinner for 5 seconds, or until the scene load destroys this object and
	/// ends the coroutine.
	/// </summary>
	IEnumerator showLoadingLevels()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(5);
		Handheld.StopActivityIndicator();
	}

	// The spinner outlives this screen, so it is stopped here.
	void OnDestroy ()
	{
		if (Loading)
		{
			Handheld.StopActivityIndicator();
		}
	}
}
