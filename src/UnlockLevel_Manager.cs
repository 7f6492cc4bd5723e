/*
 * Shows an unlock screen with a purchase image drawn as a GUITexture, a back button and a popup
 * window. Start fits the background to the screen, sizes the purchase image, places the popup and
 * picks fonts by screen DPI. OnGUI starts a purchase when a single new touch lands on the image.
 * clickOnce, turned back on by Update after 0.4 seconds, blocks repeat purchases. While showWindow
 * is true ShowPopup draws the popup, and closing it sets enableButtons back to true.
 */
using UnityEngine;
using System.Xml.Serialization;

public class UnlockLevel_Manager : MonoBehaviour
{	
	
	public GUITexture background_GUITexture, buttonPicGUITexture;
	
	public Texture2D backButtonImage,transparentButtonImage,popupBackgroundImage,cancelButtonImage;

	public string proVersionLink, aboutContent, privacyContent;
	
	public Font[] Fonts, Font_Myr_Array;
	
	string windowTitle;
	float backButtonWidth,backButtonHeight;
	float screenDPI;
	Rect aboutButtonRect,privacyButtonRect,windowDimensions;
	Font messageFontToUse, titleFontToUse;
		
	GUIStyle btnStyle,windowTitleGUIStyle,contentGUIStyle;
	
	bool showWindow;
	bool enableButtons= true;
	
	/// <summary>
	/// Debounce pair: clickOnce goes false on a purchase tap, and Update sets it true again once
	/// clickTimer reaches 0.4 seconds.
	/// </summary>
	public bool clickOnce = true;
	public float clickTimer;
	
	/*******************************************************************************/
	public virtual void Awake () { 
	screenDPI = Screen.dpi;
	} 

	Vector2 sizeOfWindowTitle;
	/*******************************************************************************/
	// Use this for initialization
	public virtual void Start ()
	{	

		// Replaces whatever text was set in the Inspector with fixed strings.
		aboutContent = "I am using the same method that u have mentioned to open my games URL from with in the applications & it works perfect but my problem is that when ever I hits the URL it dis";
		privacyContent = "Rowan Hale is a British musician and producer. He has written music which has appeared on albums such as Cafe Del Mar Vol.8 and Cafe Del Mar Vol 11, as well as in US TV shows such as The OC and ER and commercials for companies such as Sony PlayStation, Banana Republic & British Airways. His music is mainly jazzy and funky, but he also producers other styles.";
		
		int backButtonSize = Screen.width /4;

		// transform.position returns a Vector3 copy, so each axis is changed on a copy and written
		// back.
		Vector3 backgroundPosition = background_GUITexture.transform.position;
		backgroundPosition.x = 0;
		background_GUITexture.transform.position = backgroundPosition;
		backgroundPosition = background_GUITexture.transform.position;
		backgroundPosition.y = 0;
		background_GUITexture.transform.position = backgroundPosition;
		
		Rect backgroundInset = background_GUITexture.pixelInset;
		backgroundInset.width = Screen.width;
		backgroundInset.height = Screen.height;
		backgroundInset.x = 0;
		backgroundInset.y = 0;
		background_GUITexture.pixelInset = backgroundInset;
		
		Rect buttonInset = buttonPicGUITexture.pixelInset;
		buttonInset.width = backButtonSize;
		buttonInset.height = backButtonSize;
		
		// At 800x480 backButtonSize is 200 by integer division, giving x 300 and y about 106.7.
		buttonInset.x = (Screen.width/2)-(backButtonSize/2);
		buttonInset.y = (Screen.height/2)-(backButtonSize/1.5f);
		buttonPicGUITexture.pixelInset = buttonInset;
		
		// Leaves a one-twelfth margin on each side; at 800x480 the window is at (66, 40), 667 wide
		// and 400 high.
		windowDimensions.x = Screen.width / 12;
		windowDimensions.y = Screen.height / 12;
		windowDimensions.width = Screen.width - Screen.width / 6;
		windowDimensions.height = Screen.height - Screen.height / 6;
		
		aboutButtonRect.x = Screen.width / 3.5f;
		aboutButtonRect.y = Screen.height - Screen.height/6.2f;
		aboutButtonRect.width = Screen.width /5.5f;
		aboutButtonRect.height = Screen.height / 10;
		
		privacyButtonRect.x = aboutButtonRect.x + aboutButtonRect.width;
		privacyButtonRect.y = aboutButtonRect.y;
		privacyButtonRect.width = Screen.width / 4;
		privacyButtonRect.height = aboutButtonRect.height;
		
		// Integer division: at 800x480 this gives 50 and 15; OnGUI uses the width for both sides
		// of the back button.
		backButtonWidth = Screen.width /16;
		backButtonHeight = Screen.height /32;
		
				// Same 25-DPI bands as the settings screen, with the title font three entries
				// further into Fonts, so Font_Myr_Array needs nine fonts and Fonts twelve; there
				// is no final else.
				if(screenDPI < 200)
		{
			messageFontToUse 		 = Font_Myr_Array[0];
			titleFontToUse = Fonts[3];
		}
		else if(screenDPI >= 200 && screenDPI < 225)
		{
			messageFontToUse 		= Font_Myr_Array[1];
			titleFontToUse = Fonts[4];
		}
		else if(screenDPI >= 225 && screenDPI < 250)
		{
			messageFontToUse 		 = Font_Myr_Array[2];
			titleFontToUse = Fonts[5];
		}
		else if(screenDPI >= 250 && screenDPI < 275)
		{
			messageFontToUse 		 = Font_Myr_Array[3];
			titleFontToUse = Fonts[6];
		}
		else if(screenDPI >= 275 && screenDPI < 300)
		{
			messageFontToUse 		 = Font_Myr_Array[4];
			titleFontToUse = Fonts[7];
		}
		else if(screenDPI >= 300 && screenDPI < 325)
		{
			messageFontToUse 		 = Font_Myr_Array[5];
			titleFontToUse = Fonts[8];
		}
		else if(screenDPI >= 325 && screenDPI < 350)
		{
			messageFontToUse 		 = Font_Myr_Array[6];
			titleFontToUse = Fonts[9];
		}
		else if(screenDPI >= 350 && screenDPI < 375)
		{
			messageFontToUse 		 = Font_Myr_Array[7];
			titleFontToUse = Fonts[10];
		}
		else if(screenDPI >= 375)
		{
			messageFontToUse 		 = Font_Myr_Array[8];
			titleFontToUse = Fonts[11];
		}
		
		btnStyle = new GUIStyle();
		btnStyle.stretchHeight=true;
		btnStyle.stretchWidth=true;
		
		windowTitleGUIStyle = new GUIStyle();
		windowTitleGUIStyle.font = titleFontToUse;
		windowTitleGUIStyle.normal.textColor = Color.green;
		
		contentGUIStyle = new GUIStyle();
		contentGUIStyle.font = messageFontToUse;
		contentGUIStyle.normal.textColor = Color.white;
		// All padding is derived from the window width; a 667-wide window gives 55 left and right,
		// 111 top and 44 bottom.
		contentGUIStyle.padding.left = contentGUIStyle.padding.right = (int)(windowDimensions.width/12);
		contentGUIStyle.padding.top = (int)(windowDimensions.width/6);
		contentGUIStyle.padding.bottom = (int)(windowDimensions.width/15);
		contentGUIStyle.wordWrap = true;
	}
	
	/*******************************************************************************/
	// Update is called once per frame
	public virtual void Update ()
	{
		// Escape returns to LevelSelection directly, even while the popup is showing.
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("LevelSelection");
		
		if(!clickOnce)
		{
			clickTimer += Time.deltaTime;
			if(clickTimer >= 0.4f)
			{
				clickOnce = true;
				clickTimer = 0;
			}
		}
		
	}

	/*******************************************************************************/
	public virtual void OnGUI ()
	{
		// While enableButtons is false neither the purchase image nor the back button reacts; the
		// popup's close button sets it true again.
		if(enableButtons)
		{
			// Exactly one touch must be down, and only its Began phase counts; OnGUI can run
			// several times per frame, and clickOnce keeps those passes from sending more than one
			// purchase.
			if(Input.touchCount == 1)
			{
				
		   		if( Input.GetTouch(0).phase == TouchPhase.Began)
				{  					
					if(buttonPicGUITexture.HitTest(Input.GetTouch(0).position,Camera.main) && clickOnce)
					{
						clickOnce = false;
						// The purchase goes through the shared GoogleIAB instance with a fixed
						// product id string.
						GoogleIAB.Instance().Purchase("YOUR_PRO_PRODUCT_ID");
					}
				}  				
			}
			
			// The back button is square, backButtonWidth on each side, inset by a third of that
			// from the top-left corner.
			if(GUI.Button(new Rect(backButtonWidth/3,backButtonWidth/3,backButtonWidth,backButtonWidth),backButtonImage,btnStyle))
				Application.LoadLevel("LevelSelection");
			
		}
				
		if(showWindow)
			GUI.Window(0, windowDimensions, ShowPopup, string.Empty);
	}
	
	string currentContent;
	
	/*******************************************************************************/
	public virtual void ShowPopup (int windowID)
	{					
		// Inside the window function coordinates are relative to the window, so (0, 0) is its
		// top-left corner.
		GUI.DrawTexture(new Rect(0, 0, windowDimensions.width, windowDimensions.height), popupBackgroundImage, ScaleMode.StretchToFill, true, 0.0f);
			
		// The title is centred by subtracting half of sizeOfWindowTitle.x and sits a tenth of the
		// way down.
		GUI.Label(new Rect(windowDimensions.width/2 - sizeOfWindowTitle.x/2,windowDimensions.height/10,800	,400),windowTitle,windowTitleGUIStyle);
			
		// This label spans the whole window; contentGUIStyle's padding places the wrapped text.
		GUI.Label(new Rect(0,0,windowDimensions.width,windowDimensions.height),currentContent,contentGUIStyle);
			
		// The cancel button keeps the texture's own pixel size and sits one and a half texture
		// widths in from the right edge, half its height from the top.
		if(GUI.Button(new Rect(windowDimensions.width -cancelButtonImage.width * 1.5f,cancelButtonImage.height * 0.5f,cancelButtonImage.width,cancelButtonImage.height),cancelButtonImage,btnStyle))
		{
			showWindow = false;
			enableButtons = true;
		}
	}
}
