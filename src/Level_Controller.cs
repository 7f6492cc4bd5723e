/*
 * Lets the player touch animals in a level. Awake lays out the touch pads and level title, and
 * Start builds the two window text styles. Update casts a ray from a single new touch; if it hits
 * an object tagged "Animal", it stores that object's name, AudioSource and AnimalAttributes
 * description, plays the sound, sets showWindow and clears acceptsTouch. While showWindow is set,
 * OnGUI draws DoMyWindow, and its Done button restores both flags so touches count again. A Back
 * button returns to StartPage.
 */
using UnityEngine;

//Level_Controller plays the sound of a touched animal and shows a window with its name and description.
[System.Serializable]
public class Level_Controller : MonoBehaviour
{
		
	public GUITexture loadingScreen;
	
		public GUITexture moveTouchPadGUITexture;
	public GUITexture jumpTouchPadGUITexture;
	public GUITexture rotateTouchPadGUITexture;
	public GUIText levelTitleGUIText;
	
	public Texture2D windowImage;
	public string levelTitle;
	public Font windowTextFont;
	GUIStyle windowTitleGUIStyle;
	GUIStyle windowTextGUIStyle;
	float windowWidth = Screen.width/2;
	float windowHeight = Screen.height/2;
	float	horizWindowPosition = Screen.width/4;
	float vertWindowPosition = Screen.height/4;
	float widthBackButton = Screen.width/7;
	float heightBackButton = Screen.height/14;
	float inWindowTextAreaWidth;
	float widthWindowBtn = Screen.width/6;
	float heightWindowBtn = Screen.height/8;
	float windowButtonPosX;
	float windowButtonPosY;
		public GameObject[] allAnimals;
		RaycastHit hit;
		Ray ray;
		string currentAnimalName;
		AudioSource currentAnimalSound;
		string currentAnimalDescription;
		bool showWindow = false;
		bool acceptsTouch = true;

	public Level_Controller ()
		{
		// The text area is eleven twelfths of the window width. The Done button is centred
		// horizontally and raised a third of its height above the window bottom.
		inWindowTextAreaWidth = windowWidth - windowWidth/12;
		windowButtonPosX = windowWidth/2 - widthWindowBtn/2;
		windowButtonPosY = windowHeight - heightWindowBtn - heightWindowBtn/3;
		}

	public virtual void  Awake ()
		{
		loadingScreen.guiTexture.enabled = false;	
		// Viewport X 0 anchors the move pad at the left edge, and X 1 anchors the jump and rotate
		// pads at the right edge. Their insets below get a negative X equal to their width, so
		// those pads extend leftward onto the screen.
		Vector3 position = moveTouchPadGUITexture.transform.position;
			position.x = 0;
			position.y = 0;
			moveTouchPadGUITexture.transform.position = position;
			position = jumpTouchPadGUITexture.transform.position;
			position.x = 1;
			position.y = 0;
			jumpTouchPadGUITexture.transform.position = position;
			position = rotateTouchPadGUITexture.transform.position;
			position.x = 1;
			position.y = 0;
			rotateTouchPadGUITexture.transform.position = position;
			Rect moveInset = moveTouchPadGUITexture.pixelInset;
			moveInset.width = Screen.width;
			moveInset.height = Screen.height;
			moveTouchPadGUITexture.pixelInset = moveInset;
			Rect jumpInset = jumpTouchPadGUITexture.pixelInset;
			jumpInset.width = Screen.width/6;
			jumpInset.height = Screen.height/6;
			jumpTouchPadGUITexture.pixelInset = jumpInset;
			Rect rotateInset = rotateTouchPadGUITexture.pixelInset;
			rotateInset.width = Screen.width/6;
			rotateInset.height = Screen.height;
			rotateTouchPadGUITexture.pixelInset = rotateInset;
			moveInset.x = 0;
			moveInset.y = 0;
			moveTouchPadGUITexture.pixelInset = moveInset;
			jumpInset.x = 0 - (jumpInset.width);
			jumpInset.y = 0;
			jumpTouchPadGUITexture.pixelInset = jumpInset;
			rotateInset.x = 0 - (rotateInset.width);
			rotateInset.y = 0;
			rotateTouchPadGUITexture.pixelInset = rotateInset;
			levelTitleGUIText.text = levelTitle;
			Vector2 titleOffset = levelTitleGUIText.pixelOffset;
			// This raises the title from its transform position by half the screen height minus a
			// twelfth: 360 - 60 = 300 pixels on a 720-pixel-tall screen.
			titleOffset.y = Screen.height/2 - Screen.height/12;
			levelTitleGUIText.pixelOffset = titleOffset;
		}
	
		public virtual void  Start ()
		{
		windowTitleGUIStyle = new GUIStyle(); 
		windowTitleGUIStyle.fontSize = 32; 
			windowTitleGUIStyle.font = windowTextFont; 
		
		windowTextGUIStyle = new GUIStyle(); 
		windowTextGUIStyle.fontSize = 18; 
			windowTextGUIStyle.font = windowTextFont; 
		}
	
	public virtual void  Update ()
		{
						// acceptsTouch is false while the window is open, so touches then are
						// ignored; multi-touch frames are ignored too.
						if (acceptsTouch && Input.touchCount == 1) // Touch Test
				{
			ray = Camera.main.ScreenPointToRay(Input.touches[0].position); //ray for touching
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit) && (Input.touchCount > 0)) //able to be touches
						{ 
		   
		   if (Input.GetTouch(0).phase == TouchPhase.Began) // if it's just started to touch on the physical game object
							{
				
				// The body does not use i. It repeats with the same hit once per allAnimals entry,
				// and does nothing if the array is empty.
				for (int i = 0; i < allAnimals.Length; i = i+1)
				{
					if (hit.transform.tag == "Animal")
					{							
							currentAnimalName = hit.transform.name;
							currentAnimalSound = (AudioSource) hit.transform.GetComponent(typeof(AudioSource));
								// If the description is null, the previously stored description
								// stays in place.
								if (((AnimalAttributes) hit.transform.GetComponent(typeof(AnimalAttributes))).description != null)
								{
									currentAnimalDescription = ((AnimalAttributes) hit.transform.GetComponent(typeof(AnimalAttributes))).description;
								}
									if (currentAnimalSound != null) {
											currentAnimalSound.Play();
									}
							showWindow = true;
							// Clearing acceptsTouch here means the first tapped animal keeps the
							// window until Done is pressed.
							acceptsTouch = false;
					}
				}
				}
   		}}
		}
	
		public virtual void  OnGUI ()
		{		
		if (showWindow)
		{
			GUI.Window (0, new Rect (horizWindowPosition, vertWindowPosition, windowWidth, windowHeight), DoMyWindow, currentAnimalName);
		}
			
		if (GUI.Button(new Rect(15, 12, widthBackButton, heightBackButton), "Back"))
								{
										Application.LoadLevel("StartPage");
								}
		
		}
	
		public virtual void  DoMyWindow (int windowID)
		{
		// Word wrap is switched on for the skin's first custom style only if one exists.
		if (GUI.skin.customStyles.Length > 0) GUI.skin.customStyles[0].wordWrap = true;
		GUI.DrawTexture(new Rect(0,0, windowWidth, windowHeight), windowImage, ScaleMode.StretchToFill, true, 0f);
		GUI.Label(new Rect(75, windowHeight/6, windowWidth - 50, windowHeight/5), currentAnimalName, windowTitleGUIStyle);
		GUI.Label(new Rect(25, windowHeight/3, inWindowTextAreaWidth, windowHeight), currentAnimalDescription, windowTextGUIStyle);
						
		if (GUI.Button(new Rect(
					windowButtonPosX,  
					windowButtonPosY,
					widthWindowBtn, 
					heightWindowBtn),
					"Done"
					))
		{
			print("Got a click");
			// Reopens touch handling for Update.
			showWindow = false;
			acceptsTouch = true;
		}	
	}

	public virtual void Main() {}
}
