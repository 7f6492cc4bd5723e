/*
 * Runs the level selection screen. It sizes the background, loading and blur textures and the
 * three level buttons to the screen, picks fonts by screen DPI, and turns a single tap on a level
 * button into a scene change. OnGUI and ShowPopup read the rectangles and GUI styles that Start
 * builds. Taps and the about and privacy buttons do nothing while an active object named About
 * exists. Every level change goes through LoadLevel, which passes the target scene name to
 * Loading_Manager through a static field and then opens the Loading scene.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelSelection_Manager : MonoBehaviour
{
	public Texture2D jungleButtonPicture, preHistoricButtonPicture, oceanButtonPicture, transparentButton, popupBackgroundImage, cancelButtonImage;
	public GUITexture blurEllipse, loadingScreen, backgroundImage, button1_guiTexture, button2_guiTexture, button3_guiTexture, background_GUITexture;	
	public string aboutContent, privacyContent;
	private string currentContent;
	private string windowTitle;
	public string[] animalFacts;
	/// <summary>
	/// Filled in Awake from the display's resolution and DPI, which can differ from the
	/// Screen.width and Screen.height that Start uses for layout.
	/// </summary>
	private float currentDeviceWidth;
	private float currentDeviceHeight;
	private float screenDPI;

	public Font[] Fonts;
	public Font[] Font_Myr_Array;
	private Vector2 sizeOfWindowTitle;
	
	private Rect  aboutButtonRect, privacyButtonRect, windowDimensions;
	private Font messageFontToUse;
	private Font titleFontToUse;
	private GUIStyle btnStyle;
	private GUIStyle windowTitleGUIStyle;
	private GUIStyle contentGUIStyle;
	private bool showWindow;
	/// <summary>
	/// Gates touch handling and the about and privacy buttons in OnGUI; the cancel button in
	/// ShowPopup sets it back to true.
	/// </summary>
	private bool enableButtons = true;
	private Rect fullScreen;
	/// <summary>
	/// Index into animalFacts, chosen in LoadLevel in the range 0 to 3.
	/// </summary>
	private int factRandomNumber;
	public GameObject aboutPopUp;
	public AudioSource levelButtonSound;
	private bool showAnimalFact;
	private GUIStyle factTextStyle;
	private Vector2 sizeOfFactText;
	public Camera mainCamera;
	public Texture2D emIcon;
	public GameObject quitButton;

	public virtual void Awake()
	{
		// Both overlays start hidden; LoadLevel turns them on just before the Loading scene opens.
		loadingScreen.guiTexture.enabled = false;
		blurEllipse.guiTexture.enabled = false;
		currentDeviceWidth = Screen.currentResolution.width;
		currentDeviceHeight = Screen.currentResolution.height;
		screenDPI = Screen.dpi;
	}
	
	public virtual void Start()
	{
		int isDino = PlayerPrefs.GetInt("Dino", 0);
				
		//English version
		aboutContent = "Want to learn about the different kinds of animals- wild, domestic or even prehistoric? This is the game for you. Not only can you learn about the animals but you will have to feed them also. Take care of your animals by buying them food from the marketplace. The only currency is your experience, the longer you play it the better your animals will be. Remember all animals deserve to be fed, so be swift and keep them healthy! We are counting on you! Have fun in this educational yet fun game!!";

		// Rectangle covering the whole screen at its current size, used as the inset for the
		// background and blur textures.
		fullScreen.width = Screen.width;
		fullScreen.height = Screen.height;
		fullScreen.x = 0;
		fullScreen.y = 0;
		
		background_GUITexture.pixelInset = fullScreen;
		blurEllipse.pixelInset = fullScreen;
		
		// At 1280 by 720 the about button sits at x 365.7 and y 603.9 and is 232.7 by 72, since
		// Screen.height/10 is integer division; the privacy button then starts at x 598.4 with
		// width 320.
		aboutButtonRect.x = (Screen.width/ 3.5f);
		aboutButtonRect.y = Screen.height - (Screen.height / 6.2f);
		aboutButtonRect.width = Screen.width / 5.5f;
		aboutButtonRect.height = (Screen.height/10);
		
		privacyButtonRect.x = (aboutButtonRect.x +aboutButtonRect.width) ;
		privacyButtonRect.y = aboutButtonRect.y;
		privacyButtonRect.width = (Screen.width/4);
		privacyButtonRect.height = aboutButtonRect.height;
		
		// Replaces any inspector value with the AudioSource on this GameObject; the tap handlers
		// call Play on it, so the object needs one.
		levelButtonSound = GetComponent(typeof(AudioSource)) as AudioSource;

		// Rect is a struct, so each inset is copied, changed and assigned back; changing the copy
		// alone would not resize the texture.
		Rect inset = backgroundImage.guiTexture.pixelInset;
		inset.width = currentDeviceWidth;
		backgroundImage.guiTexture.pixelInset = inset;
		inset = loadingScreen.guiTexture.pixelInset;
		inset.width = currentDeviceWidth;
		loadingScreen.guiTexture.pixelInset = inset;
				
		inset = backgroundImage.guiTexture.pixelInset;
		inset.height = currentDeviceHeight;
		backgroundImage.guiTexture.pixelInset = inset;
		inset = loadingScreen.guiTexture.pixelInset;
		inset.height = currentDeviceHeight;
		loadingScreen.guiTexture.pixelInset = inset;

		button1_guiTexture.texture = jungleButtonPicture;
		button2_guiTexture.texture = preHistoricButtonPicture;
		button3_guiTexture.texture = oceanButtonPicture;
		
		// Leaves a margin of one twelfth of the screen on each side. At 1280 wide, x is 106 and
		// width is 1280 - 213 = 1067 after integer division.
		windowDimensions.x = (Screen.width / 12);
		windowDimensions.y = (Screen.height / 12);
		windowDimensions.width = (Screen.width - Screen.width/6);
		windowDimensions.height = (Screen.height - Screen.height/6);
		
		#region Font Selection
		// Bands 25 DPI wide from 200 to 375 pick the fonts, and the title font index is always the
		// message index plus 3. For example, a DPI of 260 uses Font_Myr_Array[3] and Fonts[6].
		// Anything below 200, including 0, uses index 0, so Font_Myr_Array needs 9 entries and
		// Fonts needs 12.
		if(screenDPI < 200)
        {
			messageFontToUse = Font_Myr_Array[0];
			titleFontToUse = Fonts[3];
        }
		else if(screenDPI >= 200 && screenDPI < 225)
        {
			messageFontToUse = Font_Myr_Array[1];
			titleFontToUse = Fonts[4];
        }
		else if(screenDPI >= 225 && screenDPI < 250)
        {
			messageFontToUse = Font_Myr_Array[2];
			titleFontToUse = Fonts[5];
        }
		else if(screenDPI >= 250 && screenDPI < 275)
        {
			messageFontToUse = Font_Myr_Array[3];
			titleFontToUse = Fonts[6];
        }
		else if(screenDPI >= 275 && screenDPI < 300)
        {
			messageFontToUse = Font_Myr_Array[4];
			titleFontToUse = Fonts[7];
        }
		else if(screenDPI >= 300 && screenDPI < 325)
        {
			messageFontToUse = Font_Myr_Array[5];
			titleFontToUse = Fonts[8];
        }
		else if(screenDPI >= 325 && screenDPI < 350)
        {
			messageFontToUse = Font_Myr_Array[6];
			titleFontToUse = Fonts[9];
        }
		else if(screenDPI >= 350 && screenDPI < 375)
        {
			messageFontToUse = Font_Myr_Array[7];
			titleFontToUse = Fonts[10];
        }
		else if(screenDPI >= 375)
        {
			messageFontToUse = Font_Myr_Array[8];
			titleFontToUse = Fonts[11];
        }
		#endregion

		windowTitleGUIStyle = new GUIStyle();
		windowTitleGUIStyle.font = titleFontToUse;
		windowTitleGUIStyle.normal.textColor = Color.green;
	
		
		btnStyle = new GUIStyle();
        btnStyle.stretchWidth = true;
        btnStyle.stretchHeight = true;
		
		contentGUIStyle = new GUIStyle();
		contentGUIStyle.font = messageFontToUse;
		contentGUIStyle.normal.textColor = Color.white;
		// Padding scales with the window width; with a width of 1067 the left and right padding is
		// 88, the top is 177 and the bottom is 71 after the int casts.
		contentGUIStyle.padding.left = contentGUIStyle.padding.right = (int)(windowDimensions.width / 12);
		contentGUIStyle.padding.top = (int)(windowDimensions.width / 6);
		contentGUIStyle.padding.bottom = (int)(windowDimensions.width / 15);
		contentGUIStyle.wordWrap = true;


		factTextStyle = new GUIStyle();
		factTextStyle.font = messageFontToUse;
		factTextStyle.normal.textColor = Color.cyan;

		OrganizeButtons(3);
	}
	
	/// <summary>
	/// Sizes each level button inset as a square centred vertically. The count is compared as a
	/// double, so only exactly 2 or 3 change anything; any other value leaves the insets as they
	/// were.
	/// </summary>
	public virtual void OrganizeButtons(double numberOfButtons)
	{
		if(numberOfButtons == 2)
		{
			// Integer division; both insets get the same square at x 122.
			float buttonSize = Screen.width / 3;
		
			Rect inset = button1_guiTexture.pixelInset;
			inset.width = buttonSize;
			inset.height = buttonSize;
			inset.x = 122;
		
			inset.y = Screen.height/2 - (buttonSize/2);
			button1_guiTexture.pixelInset = inset;
		
			inset = button2_guiTexture.pixelInset;
			inset.width = buttonSize;
		
			inset.height = buttonSize;
			inset.x = 122;
			inset.y = Screen.height/2 - (buttonSize/2);
			button2_guiTexture.pixelInset = inset;
		}
		else if(numberOfButtons == 3)
		{
			// Integer division. At a width of 1280 each button is 320 square. The x values are
			// 120, 480 and 840, which leaves a 40 pixel gap (buttonSize/8) between buttons, and
			// the middle button is centred.
			float buttonSize = Screen.width / 4;
		
			Rect inset = button1_guiTexture.pixelInset;
			inset.width = buttonSize;
			inset.height = buttonSize;
			inset.x = Screen.width/2 - ((buttonSize*1.5f) + (buttonSize/8));
					
			inset.y = Screen.height/2 - (buttonSize/2);
			button1_guiTexture.pixelInset = inset;
			
			
			inset = button2_guiTexture.pixelInset;
			inset.width = buttonSize;
		
			inset.height = buttonSize;
			inset.x = Screen.width/2 - (buttonSize/2);
		
			inset.y = Screen.height/2 - (buttonSize/2);
			button2_guiTexture.pixelInset = inset;
		
		
			inset = button3_guiTexture.pixelInset;
			inset.width = buttonSize;
		
			inset.height = buttonSize;
			inset.x = Screen.width/2 + ((buttonSize*0.5f) + (buttonSize/8));		
			
			inset.y = Screen.height/2 - (buttonSize/2);
			button3_guiTexture.pixelInset = inset;
		}
	}
	
	
	public virtual void Update()
	{
		// Unity reports the Android back button as Escape, so this quits without checking for an
		// open popup, unlike Quit.
		if (Input.GetKeyDown(KeyCode.Escape)) Application.Quit();
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects, so this quits only when no active object named
	/// About exists.
	/// </summary>
	public virtual void Quit()
	{
		//this is a failsafe if the player presses the back button while an about or privacy policy window is open
		if(!GameObject.Find("About")) {Application.Quit();}
	}
	
	public virtual void OnGUI()
	{
		// Touches are read here rather than in Update. Only a single finger at the moment its
		// touch begins counts, so multi-touch and drags do nothing.
		if(enableButtons)
		{
			if (Input.touchCount == 1) {
				if (Input.GetTouch(0).phase == TouchPhase.Began){
					// HitTest checks the touch against each button's inset through mainCamera; the
					// else-if chain lets at most one button act per touch.
					if (button1_guiTexture.HitTest(Input.GetTouch(0).position,mainCamera)) {
						// An active About object blocks every level button, so a tap behind the
						// about popup cannot change the scene.
						if(!GameObject.Find("About"))
						{
							quitButton.active = false;
							levelButtonSound.Play();
							loadingScreen.guiTexture.enabled = true;
							// The static name is set before LoadLevel so the Settings scene can
							// tell which level was chosen.
							Settings_Manager.__previousLevelName = "Jungle";
							LoadLevel("Settings");
						}
					}
					else if (button2_guiTexture.HitTest(Input.GetTouch(0).position,mainCamera)) {
						if(!GameObject.Find("About"))
						{
							quitButton.active = false;
							levelButtonSound.Play();
							loadingScreen.guiTexture.enabled = true;
							Settings_Manager.__previousLevelName = "Wild";
							LoadLevel("Settings");
						}
					}
					
					else if (button3_guiTexture.HitTest(Input.GetTouch(0).position,mainCamera)) {
						
						if(!GameObject.Find("About"))
						{
							quitButton.active = false;
							levelButtonSound.Play();
							loadingScreen.guiTexture.enabled = true;
							// PlayerPrefs returns 0 for a key that was never saved, so the
							// UnlockDinosaurs scene comes first until Dino is stored as 1.
							if(PlayerPrefs.GetInt("Dino") == 0) LoadLevel("UnlockDinosaurs");
							if(PlayerPrefs.GetInt("Dino") == 1) {
								Settings_Manager.__previousLevelName = "PreHistoric";
								LoadLevel("PreHistoric");
							}
						}
					}
				}
			}
		
			// Invisible button over the about region. It activates aboutPopUp and its children,
			// and while they are active the object named About blocks taps until Close runs.
			if(GUI.Button(aboutButtonRect,transparentButton,btnStyle))
			{
				if(!GameObject.Find("About"))
				{
					aboutPopUp.SetActiveRecursively(true);
				}
			}
			
			
			// Opens the privacy policy page in the device browser unless the about popup is up.
			if(GUI.Button(privacyButtonRect,transparentButton,btnStyle))
			{
				if(!GameObject.Find("About"))
				{
					//call method using open url
					Application.OpenURL("https://www.studio.example/privacy-policy");
				}
			}
		}

		if(showWindow)
		{
			// Window id 0 uses ShowPopup as its draw callback; showWindow is cleared only by the
			// cancel button there.
			GUI.Window(0, windowDimensions, ShowPopup, string.Empty);
		}
		
		// Centred horizontally using the size that LoadLevel measured; that size is zero until
		// LoadLevel has run.
		if(showAnimalFact)
			GUI.Label(new Rect(Screen.width / 2 - sizeOfFactText.x/2, Screen.height / 4 - sizeOfFactText.y*2, 800, 100), animalFacts[factRandomNumber], factTextStyle);
	}
	
	
	/// <summary>
	/// Once no active object named About remains, the taps and buttons in OnGUI respond again.
	/// </summary>
	public virtual void Close()
	{
		aboutPopUp.SetActiveRecursively(false);
	}
	
	
	
	/// <summary>
	/// Opens a fixed web page in the device browser.
	/// </summary>
	public virtual void Dorsavel()
	{
		Application.OpenURL("https://www.studio.example/");
	}
	
	
	/// <summary>
	/// Draws inside the window, so its rectangles are relative to windowDimensions. The title is
	/// right-aligned by subtracting its measured width, and the cancel button sits one and a half
	/// button widths in from the right edge.
	/// </summary>
	public virtual void ShowPopup(int windowID)
	{
		GUI.DrawTexture(new Rect(0, 0, windowDimensions.width, windowDimensions.height), popupBackgroundImage, ScaleMode.StretchToFill, true, 0);
		
		GUI.Label(new Rect(windowDimensions.width - sizeOfWindowTitle.x , windowDimensions.height /10,800, 200), windowTitle, windowTitleGUIStyle);
	
		GUI.Label(new Rect(0, 0, windowDimensions.width / 1.5f, windowDimensions.height *4), currentContent, contentGUIStyle);

		if(GUI.Button(new Rect(windowDimensions.width - cancelButtonImage.width*1.5f, cancelButtonImage.height*0.5f, cancelButtonImage.width, cancelButtonImage.height), cancelButtonImage, btnStyle)) 
		{
			// Closing the window also re-enables the level, about and privacy buttons.
			showWindow = false;	
			enableButtons = true;	
		}
		
		GUI.Button(new Rect(windowDimensions.width - emIcon.width*0.5f , emIcon.height * 0.85f , emIcon.width /2 , emIcon.height /2), emIcon, btnStyle);
	}
		
	public virtual void LoadLevel(string levelToLoad)
	{
		// With int arguments the upper bound is excluded, giving 0 to 3, so animalFacts needs at
		// least four entries.
		factRandomNumber = UnityEngine.Random.Range(0, 4);
		sizeOfFactText = factTextStyle.CalcSize (new GUIContent(animalFacts[factRandomNumber]));

		loadingScreen.guiTexture.enabled = true;
		blurEllipse.guiTexture.enabled = true;
		
		// Must be set before the Loading scene starts, because Loading_Manager reads it in its
		// Start to choose the scene to load asynchronously.
		Loading_Manager.levelToLoad = levelToLoad;
		Application.LoadLevel("Loading");
	}
}
