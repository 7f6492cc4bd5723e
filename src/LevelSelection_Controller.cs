/*
 * Builds the level-selection screen. Awake hides the loading overlay and records the device
 * resolution and DPI. Start then stretches the background and loading textures to that resolution,
 * puts the three level pictures on the buttons, and picks one of nine message fonts by DPI. OnGUI
 * draws a Main Menu button each frame and, while openOceanDialog or openPreHistoricDialog is set,
 * a centred window drawn by OpenOceanDialog or OpenPreHistoricDialog. Each button plays
 * levelButtonSound, which Start fetches from this object, before loading a scene.
 */
using UnityEngine;

//LevelSelection_Controller sets the textures of the interactable buttons, picks the message font
//for the screen density and shows the OpenPreHistoricDialog or OpenOceanDialog windows
[System.Serializable]
public class LevelSelection_Controller : MonoBehaviour
{
		public GUITexture loadingScreen;
		public GUITexture backgroundImage;
		public Texture2D oceanBack;
		public Camera mainCamera;
		public GUITexture button1_guiTexture;
		public GUITexture button2_guiTexture;
		public GUITexture button3_guiTexture;
		public Texture2D jungleButtonPicture;
		public Texture2D preHistoricButtonPicture;
		public Texture2D oceanButtonPicture;
		public Font titleFont;
		public Font messageFont1;
		public Font messageFont2;
		public Font messageFont3;
		public Font messageFont4;
		public Font messageFont5;
		public Font messageFont6;
		public Font messageFont7;
		public Font messageFont8;
		public Font messageFont9;
		GUIStyle messageTextGUIStyle;
		Font messageFontToUse;
		RaycastHit hit;
		Ray ray;
		public AudioSource levelButtonSound;
	/// <summary>
	/// Screen.width and Screen.height are ints, so each division truncates before widening to
	/// float; a 1000-pixel width gives bigButtonPosX 125 and widthBigBtn 200.
	/// </summary>
	float bigButtonPosX= Screen.width/8;
		float bigButtonPosY= Screen.height/3;
		float widthBigBtn= Screen.width/5;
		float heightBigBtn;
		float widthSmallBtn = Screen.width/8;
		float heightSmallBtn = Screen.height/10;
		float dialogWidth = Screen.width/2;
		float dialogHeight = Screen.height/2;
		float dialogButtonPosY;
		float dialogLeftButtonPosX;
		float dialogRightButtonPosX;
		
		float currentDeviceWidth;
		float currentDeviceHeight;		
		
		bool showGUI = true;
		bool openOceanDialog;
		bool openPreHistoricDialog;
	
		float screenDPI;
		
		public LevelSelection_Controller ()
		{
				// This runs after the field initialisers, so it uses the screen-based sizes above.
				// Dialog buttons sit a third of a button height above the dialog's bottom and a
				// sixth of a button width in from each side; on an 800x600 screen dialogButtonPosY
				// is 300 - 60 - 20 = 220 and the X values are about 16.7 and 283.3.
				heightBigBtn = widthBigBtn;
				dialogButtonPosY = dialogHeight - heightSmallBtn - heightSmallBtn / 3;
				dialogLeftButtonPosX = widthSmallBtn / 6;
				dialogRightButtonPosX = dialogWidth - widthSmallBtn - widthSmallBtn / 6;
		}
		
		public virtual void  Awake ()
		{
				showGUI = true;
				loadingScreen.guiTexture.enabled = false;
				// Start reads these to size the full-screen textures, so it relies on Awake having
				// already run.
				currentDeviceWidth = Screen.currentResolution.width;
				currentDeviceHeight = Screen.currentResolution.height;
				screenDPI = Screen.dpi;
		}
		
		public virtual void  Start ()
		{
				levelButtonSound = (AudioSource)GetComponent (typeof(AudioSource));
				
				// Rect is a struct, so each inset is copied, edited and assigned back; both
				// textures get the device width, then the device height.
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
				
				// The thresholds step by 25 DPI from 200 to 375. For example, 260 DPI picks
				// messageFont4, a DPI of 0 picks messageFont1, and 375 or more picks messageFont9.
				if (screenDPI < 200)
						messageFontToUse = messageFont1;
				else if (screenDPI < 225)
						messageFontToUse = messageFont2;
				else if (screenDPI < 250)
						messageFontToUse = messageFont3;
				else if (screenDPI < 275)
						messageFontToUse = messageFont4;
				else if (screenDPI < 300)
						messageFontToUse = messageFont5;
				else if (screenDPI < 325)
						messageFontToUse = messageFont6;
				else if (screenDPI < 350)
						messageFontToUse = messageFont7;
				else if (screenDPI < 375)
						messageFontToUse = messageFont8;
				else
						messageFontToUse = messageFont9;
				
				messageTextGUIStyle = new GUIStyle ();
				messageTextGUIStyle.font = messageFontToUse; 
		}

		//allows the class to change the position of the button on the screen
		public virtual void  OrganizeButtons (GUITexture[] buttons)
		{
				// Handles only arrays of one or three buttons; any other length leaves the insets
				// unchanged. A single button is a square a third of the screen wide, placed at X =
				// width/3, which centres it horizontally.
				float buttonWidth;
				float buttonHeight;
				float buttonXPos;
				float buttonYPos;
				Rect inset;
				if (buttons.Length == 1) {
						
						buttonWidth = Screen.width / 3;
						buttonHeight = buttonWidth;
			
						inset = buttons [0].pixelInset;
						inset.width = buttonWidth;
						inset.height = buttonHeight;
						
						buttonXPos = buttonWidth;
						buttonYPos = (Screen.height / 2) - (buttonHeight / 2);
						
						inset.x = buttonXPos;
						inset.y = buttonYPos;
						buttons [0].pixelInset = inset;
						
				} else if (buttons.Length == 3) {
						//Set the sizes
						buttonWidth = Screen.width / 5;
						buttonHeight = buttonWidth;
			
						inset = buttons [0].pixelInset;
						inset.width = buttonWidth;
						inset.height = buttonHeight;
						//Calculate the positions
						buttonXPos = Screen.width / 2 - buttonWidth * 1.5f - buttonWidth / 8; 
						buttonYPos = Screen.height / 2 - buttonHeight / 2; 
						//Set the button positions
						inset.x = buttonXPos;
						inset.y = buttonYPos;
						buttons [0].pixelInset = inset;
			
						inset = buttons [1].pixelInset;
						inset.width = buttonWidth;
						inset.height = buttonHeight;
						//Calculate the positions
						buttonXPos = Screen.width / 2 - buttonWidth / 2;
						buttonYPos = Screen.height / 2 - buttonHeight / 2; 
						//Set the button positions
						inset.x = buttonXPos;
						inset.y = buttonYPos;
						buttons [1].pixelInset = inset;
			
						inset = buttons [2].pixelInset;
						inset.width = buttonWidth;
						inset.height = buttonHeight;
						//Calculate the positions
						buttonXPos = Screen.width / 2 + buttonWidth / 2 + buttonWidth / 8;
						buttonYPos = Screen.height / 2 - buttonHeight / 2; 
						//Set the button positions
						inset.x = buttonXPos;
						inset.y = buttonYPos;
						buttons [2].pixelInset = inset;
				}
		}
	
		public virtual void  OnGUI ()
		{
				// GUI.Button returns true only in the OnGUI pass that handles the click. The sound
				// starts, and then the scene is replaced.
				if (showGUI && GUI.Button(new Rect(20, 15, widthSmallBtn, heightSmallBtn/1.5f), "Main Menu")) {
						levelButtonSound.Play();
						Application.LoadLevel("StartPage");	
				}
				
				if (openOceanDialog) {
						// Both dialogs use window ID 0 and the same half-screen rectangle, offset
						// by a quarter screen so that it is centred.
						GUI.Window (0, new Rect ((Screen.width / 4), (Screen.height / 4), dialogWidth, dialogHeight), OpenOceanDialog, "");
				}
				if (openPreHistoricDialog) {
						GUI.Window (0, new Rect ((Screen.width / 4), (Screen.height / 4), dialogWidth, dialogHeight), OpenPreHistoricDialog, "");
				}
		}
	
		public virtual void  OpenPreHistoricDialog (int windowID)
		{
						
				GUI.DrawTexture (new Rect (0, 0, dialogWidth, dialogHeight), oceanBack, ScaleMode.StretchToFill, true, 0);	
				GUI.Label (new Rect (dialogWidth / 10, dialogHeight / 2, dialogWidth - (dialogWidth / 10), dialogHeight / 5), "Get Pro Version and Unlock Levels", messageTextGUIStyle);
	
				// Close reloads this scene. Done also shows the loading overlay before it loads
				// the PreHistoric scene.
				if (GUI.Button (new Rect (dialogLeftButtonPosX, dialogButtonPosY, widthSmallBtn, heightSmallBtn), "Close")) {
						levelButtonSound.Play();
						openPreHistoricDialog = false;
						Application.LoadLevel ("LevelSelection");
				}
		
				if (GUI.Button (new Rect (dialogRightButtonPosX, dialogButtonPosY, widthSmallBtn, heightSmallBtn), "Done")) {
						levelButtonSound.Play();
						openPreHistoricDialog = false;
						loadingScreen.guiTexture.enabled = true;
			
						Application.LoadLevel ("PreHistoric");
				}
		}
	
		public virtual void  OpenOceanDialog (int windowID)
		{
				GUI.DrawTexture (new Rect (0, 0, dialogWidth, dialogHeight), oceanBack, ScaleMode.StretchToFill, true, 0);	
				// Coordinates are relative to the window. The heading starts a quarter of the way
				// in and the offer text a tenth of the way in, both in the DPI-chosen font.
				GUI.Label (new Rect (dialogWidth / 4, dialogHeight / 6, dialogWidth - (dialogWidth / 10), dialogHeight / 5), "Discover Ocean Animals", messageTextGUIStyle);
				GUI.Label (new Rect (dialogWidth / 10, dialogHeight / 2, dialogWidth - (dialogWidth / 10), dialogHeight / 5), "Get Pro Version and unlock Levels", messageTextGUIStyle);
		
				if (GUI.Button (new Rect (dialogLeftButtonPosX, dialogButtonPosY, widthSmallBtn, heightSmallBtn), "Close")) {
						levelButtonSound.Play();
						openOceanDialog = false;
						Application.LoadLevel ("LevelSelection");
				}
		
				if (GUI.Button (new Rect (dialogRightButtonPosX, dialogButtonPosY, widthSmallBtn, heightSmallBtn), "Done")) {
						levelButtonSound.Play();
						Application.LoadLevel ("LevelSelection");
				}
		}

	public virtual void Main() {}
}
