/*
 * Runs a control-scheme choice screen with Unity's immediate-mode GUI. Start fits the background
 * and loading textures to the screen, lays out rectangles and picks a font by screen DPI. Default
 * and Joystick record the choice in static fields, which outlive the scene. They then return to
 * __previousLevelName by way of the Loading scene through LoadLevel. The back button goes to
 * LevelSelection the same way, while Escape loads the previous level directly.
 */
using UnityEngine;

using System.Xml.Serialization;

public class Settings_Manager : MonoBehaviour
{		
	public Texture2D backButtonPicture,transparentButton;
	public GUITexture joyControlsBackgroundGUI,joySelectedBackgroundGUI,mainBackground,loadingScreen;
	
	public Font[] fontArray;
	
	AudioSource buttonTapSound;
	Font fontToUse;
	
	GUIStyle myStyle,buttonImageStyle,transparentBtnStyle;
	
	float screenDPI;

	Rect boxD, selectD, button1, button2;

	/// <summary>
	/// These statics are shared across scenes and keep their values across level loads;
	/// __previousLevelName stays "Jungle" until SetPreviousLevel changes it.
	/// </summary>
	[System.NonSerialized]
	public static string __previousLevelName = "Jungle";
	
	[System.NonSerialized]
	public static int __touchControlNumber = 1;
	[System.NonSerialized]
	public static bool controllerSelected= true;
	
	float percentageLoaded;
	public GUIText percentageDisplayGUI;
	
	/*******************************************************************************/
	public virtual void Awake () { 
	screenDPI = Screen.dpi;
	} 

	/*******************************************************************************/
	// Use this for initialization
	public virtual void Start ()
	{	
		// Hidden at first; each path that leaves this screen enables it before loading, so it
		// covers the screen during the switch.
		loadingScreen.enabled = false;

		// Worked example at 800x480: width 400, height 192, x 80, y 16; selectD then gets width
		// 400, x 80, height 96, y 112.
		boxD.width = Screen.width / 2;
		boxD.height = Screen.height / 2.5f;
		boxD.x = boxD.width / 5;
		boxD.y = boxD.x / 5;
		
		selectD.width = boxD.width;
		selectD.x = boxD.x;
		selectD.height = boxD.height / 2;
		selectD.y = boxD.y + selectD.height;

		// GUI rectangles count y from the top; at 800x480 button1 starts at y 272 and button2 at y
		// 368, each 96 high and stacked.
		button1 = new Rect(boxD.x, (Screen.height - boxD.y) - boxD.height ,boxD.width,boxD.height / 2);
		button2 = new Rect(boxD.x, Screen.height - (boxD.y + boxD.height / 2),boxD.width,boxD.height / 2);

		// pixelInset returns a Rect struct, so each change is made on a copy and written back;
		// together these steps stretch both textures to the full screen.
		Rect backgroundInset = mainBackground.pixelInset;
		backgroundInset.width = Screen.width;
		mainBackground.pixelInset = backgroundInset;
		Rect loadingInset = loadingScreen.guiTexture.pixelInset;
		loadingInset.width = Screen.width;
		loadingScreen.guiTexture.pixelInset = loadingInset;

		backgroundInset = mainBackground.pixelInset;
		backgroundInset.height = Screen.height;
		mainBackground.pixelInset = backgroundInset;
		loadingInset = loadingScreen.guiTexture.pixelInset;
		loadingInset.height = Screen.height;
		loadingScreen.guiTexture.pixelInset = loadingInset;

		// Bands are 25 DPI wide from 200 to 375, so fontArray needs nine fonts; 264 DPI uses index
		// 3, and anything below 200, including 0, uses index 0.
		if(screenDPI < 200)
			fontToUse =  fontArray[0];
		else if((screenDPI >= 200) && (screenDPI < 225)) 
			fontToUse =  fontArray[1];
		else if((screenDPI >= 225) && (screenDPI < 250)) 
			fontToUse =  fontArray[2];
		else if((screenDPI >= 250) && (screenDPI < 275)) 
			fontToUse =  fontArray[3];
		else if((screenDPI >= 275) && (screenDPI < 300)) 
			fontToUse =  fontArray[4];
		else if((screenDPI >= 300) && (screenDPI < 325)) 
			fontToUse =  fontArray[5];
		else if((screenDPI >= 325) && (screenDPI < 350)) 
			fontToUse =  fontArray[6];
		else if((screenDPI >= 350) && (screenDPI < 375)) 
			fontToUse =  fontArray[7];
		else if(screenDPI >= 375) 
			fontToUse =  fontArray[8];
		else
			fontToUse =  fontArray[5];

		buttonImageStyle = new GUIStyle();
		buttonImageStyle.stretchHeight=true;
		buttonImageStyle.stretchWidth=true;
		
		myStyle = new GUIStyle();
		myStyle.font = fontToUse;
		myStyle.normal.textColor = Color.white;
	
		transparentBtnStyle = new GUIStyle();
		transparentBtnStyle.normal.background = transparentButton;
		
		
	}
	
	/*******************************************************************************/
	// Update is called once per frame
	public virtual void Update ()
	{
		// Escape skips the Loading scene and loads the previous level directly.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			loadingScreen.enabled = true;
			Application.LoadLevel(__previousLevelName);
		}
		
		// Stream progress is a fraction from 0 to 1 for level index 4, scaled here to a
		// percentage.
		percentageLoaded =Application.GetStreamProgressForLevel(4) *100;
	}
	
	/*******************************************************************************/
	public virtual void SetPreviousLevel (string name)
	{
		__previousLevelName = name;
	}
	
	/*******************************************************************************/
	public virtual void Default ()
	{
		loadingScreen.enabled = true;
		controllerSelected = true;
		__touchControlNumber = 1;
		LoadLevel(__previousLevelName);

	}
	
	/*******************************************************************************/
	public virtual void Joystick ()
	{
		selectD.y = boxD.y + selectD.height;
		loadingScreen.enabled = true;
		controllerSelected = false;
		__touchControlNumber = 2;
		LoadLevel(__previousLevelName);
	}
		
	/*******************************************************************************/
	public virtual void OnGUI ()
	{
		if(GUI.Button(new Rect(Screen.height / 18,Screen.height / 18,Screen.width / 14 ,Screen.height / 14),backButtonPicture,buttonImageStyle))
		{
			// The AudioSource is looked up on this GameObject at each tap, so one must be attached
			// for the tap sound to play.
			buttonTapSound = (AudioSource) GetComponent (typeof(AudioSource));
			buttonTapSound.Play ();
			
			loadingScreen.enabled = true;
			LoadLevel("LevelSelection");
		}
	}
	
	/*******************************************************************************/
	public virtual void LoadLevel (string levelToLoad)
	{
		// The static hand-off tells the Loading scene which level to open, so it is set before
		// that scene loads.
		Loading_Manager.levelToLoad = levelToLoad;
		Application.LoadLevel("Loading");
	}
}
