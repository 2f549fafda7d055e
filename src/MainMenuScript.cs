/*
 * Draws the main menu with Unity's immediate-mode GUI and keeps music and sound preferences as
 * "True"/"False" strings in PlayerPrefs. Start normalizes both keys, loads button textures and
 * shows a banner outside the editor. Update toggles a quit state on Escape, showing or hiding ads,
 * and applies the music flag to the global listener volume every frame. OnGUI reads that same quit
 * flag to draw either the menu buttons or the quit panel, whose buttons call noquitftn or
 * yesquitftn.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	private Rect rectTryMe = new Rect (0, Screen.height-Screen.height*0.256f, Screen.height*0.256f, Screen.height*0.256f);

	Texture missionBtn,
	musicOnText, musicOffText, texShare, texApp, 
	texSoundOn, texSoundOff, texTryMe,
	texDialogue, texCancel, texHelp;
	public Texture texTitle, texQuit;

	public Texture BG;
	public GUISkin mySkin;
	private bool isQuit;
	public bool isSetting, isHelp;
	bool istexTryMe = true;
	bool quitad;

	/// <summary>
	/// Screen size is captured once when the component is created, so the layout does not follow
	/// later resolution changes.
	/// </summary>
	float SW = Screen.width;
	float SH = Screen.height;
	public AudioClip buttonClick;

	public GameObject quitPanel;

	void Start () {

		// Keeps the screen awake on this menu.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		quitad = false;
		// Any stored value other than "False", including a missing key, is rewritten as "True", so
		// later code only ever sees the two strings.
		if (PlayerPrefs.GetString ("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
		if (PlayerPrefs.GetString ("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}

		LoadMyResources ();

		if(!Application.isEditor)
		{
			AdsManager.Instance.showBanner ();
		}
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			// A second Escape press closes the quit view, as does the panel's No button.
			isQuit = !isQuit;
			if(isQuit)
			{
				quitad = true;
				
				if(quitad)
				{
					if(!Application.isEditor)
					{
						AdsManager.Instance.showUnityApplovin ();

						AdsManager.Instance.showNativeAds("large");
					}

				}
			}
			else
			{
				if(!Application.isEditor)
				{
						AdsManager.Instance.hideLargeNativeAd ();
					
				}
			}
		}

		// Listener volume 0 silences every audio source, click sounds included, whatever SoundOn
		// says.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
						AudioListener.volume = 1;
				}
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
				
						AudioListener.volume = 0;
				}
	}
	void OnGUI()
	{
		GUI.skin = mySkin;
		GUI.DrawTexture (new Rect (SW * 0.4f, SH * 0.04f, SH * 0.6f, SH * 0.3f), texTitle);
		// The panel's active state is set on every GUI event, so isQuit alone decides whether it
		// shows.
		if(!isQuit)
		{
			quitPanel.SetActive(false);
			if(GUI.Button(new Rect(SW * 0.41f, SH * 0.57f, SH * 0.27f,SH * 0.27f), string.Empty, mySkin.customStyles[1]))		
			{
					if ((PlayerPrefs.GetString ("SoundOn")) == "True") {
					audio.PlayOneShot (buttonClick, 2);
					}
					// Loads the scene at build index 1.
					Application.LoadLevel (1);
				}
		
			// Each toggle only stores the opposite string; Update applies the new volume on the
			// next frame.
			if (PlayerPrefs.GetString ("MusicOn") == "True") {
					if (GUI.Button (new Rect (SW * 0.05f, SH * 0.72f, SH * 0.2f, SH * 0.2f), musicOnText, mySkin.customStyles [2]))
					{
							PlayerPrefs.SetString ("MusicOn", "False");
							PlayerPrefs.Save ();
					}
			} else {
					if (GUI.Button (new Rect (SW * 0.05f, SH * 0.72f,  SH * 0.2f, SH * 0.2f), musicOffText, mySkin.customStyles [3])) {
							if ((PlayerPrefs.GetString ("SoundOn")) == "True") {
							audio.PlayOneShot (buttonClick, 2);
							}
							PlayerPrefs.SetString ("MusicOn", "True");
							PlayerPrefs.Save ();
					}
			}
	
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
					if (GUI.Button (new Rect (SW * 0.05f, SH * 0.5f,  SH * 0.2f, SH * 0.2f), texSoundOn, mySkin.customStyles [4])) {
							PlayerPrefs.SetString ("SoundOn", "False");
							PlayerPrefs.Save ();
					}
			} else {
					if (GUI.Button (new Rect (SW * 0.05f, SH * 0.5f, SH * 0.2f, SH * 0.2f), texSoundOff, mySkin.customStyles [5])) {
							// No SoundOn check is needed, because this branch runs only while
							// sound is off and the click turns it on.
							audio.PlayOneShot (buttonClick, 2);
							PlayerPrefs.SetString ("SoundOn", "True");
							PlayerPrefs.Save ();
					}
			}
			// Opens the developer's store page in the system browser.
			if (GUI.Button (new Rect (SW* 0.05f, SH * 0.07f, SH * 0.2f, SH * 0.2f), string.Empty, mySkin.customStyles[8])) {
				if ((PlayerPrefs.GetString ("SoundOn")) == "True") {
					audio.PlayOneShot (buttonClick, 2);
				}			
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

			}
			if (GUI.Button (new Rect (SW * 0.05f, SH * 0.285f, SH * 0.2f, SH * 0.2f), string.Empty, mySkin.customStyles[6])) {
				if ((PlayerPrefs.GetString ("SoundOn")) == "True") {
					audio.PlayOneShot (buttonClick, 2);
				}
				SocialNetworks.ShareURL("Urban Counter Attack", "https://play.google.com/store/apps/details?id=com.ixritro.urban.counter.attack");
			}
		}
		else
		{
			quitPanel.SetActive(true);
		}
	}

	void LoadMyResources()
	{
		missionBtn 		= 	Resources.Load("Play") as Texture;
		musicOnText 	= 	Resources.Load("Music_On_Btn") as Texture;
		musicOffText 	= 	Resources.Load("Music_Off_Btn") as Texture;
		texShare 		= 	Resources.Load("Share_Btn") as Texture;
		texApp 			= 	Resources.Load("more_apps_btn") as Texture;
		texSoundOn 		= 	Resources.Load("Sound_On_Btn") as Texture;
		texSoundOff 	= 	Resources.Load("Sound_Off_Btn") as Texture;
		texTryMe 		= 	Resources.Load("texTryMe") as Texture;
		texDialogue     = 	Resources.Load("Dialogue") as Texture;
		texCancel 		= 	Resources.Load("cancel") as Texture;
		texHelp 		= 	Resources.Load("texHelp") as Texture;

	}

	/// <summary>
	/// Clears isQuit so the next OnGUI hides the panel, and hides the large native ad shown on
	/// Escape.
	/// </summary>
	public void noquitftn()
	{
		isQuit = false;
		if(!Application.isEditor)
		{
			AdsManager.Instance.hideLargeNativeAd ();
		}
	}

	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void yesquitftn()
	{
		Application.Quit();
	}
}
