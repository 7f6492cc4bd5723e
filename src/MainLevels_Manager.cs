/*
 * Runs a find-the-animal quiz inside a level scene. A random target is drawn from animalArray, and
 * each tap is ray-cast against the scene. A hit on an "Animal" object adds or subtracts a random
 * 50–99 experience, depending on whether its name matches the target. A hit on a "Market" object
 * opens a shop whose buttons, once experience reaches a threshold, put food in hand; the next
 * animal tap then raises that animal's HungerBar instead of scoring. Awake sizes the touch pads
 * and Start builds DPI-based GUI styles before naming the first target two seconds later. Shared
 * flags (hitOnce, holdingFood, isHolding, acceptsTouch, showAnimalDetail, removeBack) pass control
 * between Update, the shop methods, OnGUI and the coroutines.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainLevels_Manager : MonoBehaviour {
	/// <summary>
	/// Being static, the value is shared by every instance and outlives scene loads. Awake sets it
	/// back to true so each loaded level can show the end message once.
	/// </summary>
	[System.NonSerialized]
	public static bool showOnce = true;
	
	public string currentLevelName;
	
	public Texture2D transparentTexture;
	
	public Texture2D joystick1Texture, joystick2Texture;
	public Texture2D settingsIcon;
	public Texture2D cancelButtonPicture;
	public Texture2D backButtonPicture;
	public Texture2D windowImage;
	
	public GUITexture loadingScreen;
	
	public GUITexture leftTouchPadControl1GUITexture, rightTouchPadControl1GUITexture, leftTouchPadControl2GUITexture, rightTouchPadControl2GUITexture;
	
	public Font[] titleFontsArray;
	public Font[] descriptionFontsArray;
	
	public GameObject currentFPS;
	public GameObject allObjectsPrefab;
	public GameObject myAllAnimals;
	
	private Transform currentAnimal;
	private Texture2D currentImage;
	
	private GUIStyle windowTitleGUIStyle, buttonImageStyle, contentGUIStyle;
	
	private Vector2 sizeOfAnimalName, sizeOfLevelTitle;
	
	private float backButtonWidth, widthWindowBtn, heightWindowBtn, windowButtonPosX, windowButtonPosY;

	// Cached variables -------------------
	public GameObject[] allAnimals;
	public Transform[] objectsArray;
	private RaycastHit hit;
	private Ray ray;
	private string currentAnimalName;
	private AudioSource currentAnimalSound;
	private string currentAnimalDescription;
	private Rect windowDimensions;
	/// <summary>
	/// Set true one second after an animal tap (TimeToWait) and cleared by the detail window's
	/// cancel button. acceptsTouch always flips the opposite way, so taps are ignored while the
	/// window is open.
	/// </summary>
	private bool showAnimalDetail = false;
	private bool acceptsTouch = true;
	private float screenDPI, screenWidth, screenHeight;
	private Font titleFontToUse, descriptionFontToUse;
	/// <summary>
	/// Lets LateUpdate start PleaseWait on the first frame only.
	/// </summary>
	private bool start = true;
	private Behaviour MyFPSScript, FirstPersonControlScript;
	public GUITexture leftPad, rightPad;


	public GameObject[] animalArray;
	
	public GameObject currentAnimalToPick;
	public GameObject shopMenu;
	public tk2dTextMesh foodTextMesh;
	public string holdFood;
	
	/// <summary>
	/// isHolding means food was bought; holdingFood decides whether the next animal tap feeds or
	/// answers the quiz. Back copies the first into the second.
	/// </summary>
	public bool isHolding;
	public int amountToFeed;
	public int numberOfAnimals;
	
	
	public string animalText;
	
	public float currency;
	
	public tk2dTextMesh currencytext;
	public tk2dTextMesh animalToPickText;
	
	public GameObject notEnough;

	/// <summary>
	/// Tap gate for animals. It is cleared by each animal tap and set again by Update after 0.2 s
	/// of accumulated frame time.
	/// </summary>
	public bool hitOnce;
	public float hitAgainTime;
	
	public bool holdingFood;
	public bool removeBack;
	
	public GameObject endMessage;
	
	
	public void Awake () {
		showOnce = true;
		amountToFeed = 0;
		// Set touch pad sizes and DPI ********************
		
		Rect leftInset1 = leftTouchPadControl1GUITexture.pixelInset;
		// The first-scheme left pad covers most of the screen, e.g. 1280x720 gives 984.6x553.8
		// pixels.
		leftInset1.width = Screen.width/1.3f;
		leftInset1.height = Screen.height/1.3f;
		leftInset1.x = 0;
		leftInset1.y = 0;
		leftTouchPadControl1GUITexture.pixelInset = leftInset1;
		
		Rect rightInset2 = rightTouchPadControl2GUITexture.pixelInset;
		// A negative x equal to the width puts the inset's right edge on the texture's transform
		// position.
		rightInset2.x = -rightInset2.width;
		rightInset2.y = 0;
		rightTouchPadControl2GUITexture.pixelInset = rightInset2;
		
		Rect rightInset1 = rightTouchPadControl1GUITexture.pixelInset;
		rightInset1.x = -rightInset1.width;
		rightInset1.y = 0;
		rightTouchPadControl1GUITexture.pixelInset = rightInset1;
		
		screenDPI = Screen.dpi;
		
		// Only these three scene names set a count. Any other scene keeps the Inspector value,
		// which LateUpdate compares against zero.
		if (Application.loadedLevelName == "Jungle")
		numberOfAnimals = 18;
		if (Application.loadedLevelName == "PreHistoric")
		numberOfAnimals = 8;
		if (Application.loadedLevelName == "Wild")
		numberOfAnimals = 17;
		
		
	}
	
	public IEnumerator Start () {
		
		currencytext.text = "Experience: " + currency;
		currencytext.Commit();
		
		holdingFood = false;
		isHolding = false;
		
		currency = 0;
		
		Screen.fullScreen = Screen.fullScreen;
		
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		// Cached as Behaviour so ChangeTouchControl can toggle either controller. This must happen
		// before ChangeTouchControl is called below.
		MyFPSScript = (MyFPS) currentFPS.GetComponent(typeof(MyFPS));
		FirstPersonControlScript = (FirstPersonControl) currentFPS.GetComponent(typeof(FirstPersonControl));
		
		loadingScreen.enabled = false;
		
		windowDimensions.width = screenWidth - screenWidth / 8;
		windowDimensions.height = screenHeight / 2.25f;
		windowDimensions.x = screenWidth - windowDimensions.width / 2;
		windowDimensions.y = screenHeight - windowDimensions.height - windowDimensions.x;
		
		
		
		// Worked for 1280x720: width 1113, height 320, x 85.3, y 720-320-85.3 = 314.7. The bottom
		// gap equals the left margin.
		windowDimensions.width = screenWidth / 1.15f;
		windowDimensions.height = screenHeight / 2.25f;
		windowDimensions.x = screenWidth / 15;
		windowDimensions.y = screenHeight - windowDimensions.height - screenWidth / 15;
		
		
		// Icons values
		backButtonWidth = screenWidth / 16;
		// Sizes scale with screen width only; at 1280 wide, window buttons are 213.3x128 and the
		// back button is 80 pixels square.
		widthWindowBtn = screenWidth / 6;
		heightWindowBtn = screenWidth / 10;
		windowButtonPosX = windowDimensions.width / 2 - widthWindowBtn/2;
		windowButtonPosY = windowDimensions.height - heightWindowBtn - heightWindowBtn/3;
		
		// Bands are 25 dpi wide from 200 to 375, and the title index is always the description
		// index plus three. This needs at least 9 description fonts and 12 title fonts. Example:
		// 264 dpi gives descriptionFontsArray[3] and titleFontsArray[6]. A reported dpi of 0 falls
		// into the first band.
		if(screenDPI < 200) {
			descriptionFontToUse = descriptionFontsArray[0];
			titleFontToUse = titleFontsArray[3];
		}
		else if(screenDPI >= 200 && screenDPI < 225) {
			descriptionFontToUse = descriptionFontsArray[1];
			titleFontToUse = titleFontsArray[4];
		}
		else if(screenDPI >= 225 && screenDPI < 250) {
			descriptionFontToUse = descriptionFontsArray[2];
			titleFontToUse = titleFontsArray[5];
		}
		else if(screenDPI >= 250 && screenDPI < 275) {
			descriptionFontToUse = descriptionFontsArray[3];
			titleFontToUse = titleFontsArray[6];
		}
		else if(screenDPI >= 275 && screenDPI < 300) {
			descriptionFontToUse = descriptionFontsArray[4];
			titleFontToUse = titleFontsArray[7];
		}
		else if(screenDPI >= 300 && screenDPI < 325) {
			descriptionFontToUse = descriptionFontsArray[5];
			titleFontToUse = titleFontsArray[8];
		}
		else if(screenDPI >= 325 && screenDPI < 350) {
			descriptionFontToUse = descriptionFontsArray[6];
			titleFontToUse = titleFontsArray[9];
		}
		else if(screenDPI >= 350 && screenDPI < 375) {
			descriptionFontToUse = descriptionFontsArray[7];
			titleFontToUse = titleFontsArray[10];
		}
		else if(screenDPI >= 375) {
			descriptionFontToUse = descriptionFontsArray[8];
			titleFontToUse = titleFontsArray[11];
		}
		
		// Created GUIStyles
		buttonImageStyle = new GUIStyle();
		buttonImageStyle.stretchWidth = true;
		buttonImageStyle.stretchHeight = true;
		
		windowTitleGUIStyle = new GUIStyle();
		windowTitleGUIStyle.font = titleFontToUse;
		windowTitleGUIStyle.normal.textColor = Color.white;
		windowTitleGUIStyle.padding.left = windowTitleGUIStyle.padding.right = (int) (windowDimensions.width / 18);
		
		contentGUIStyle = new GUIStyle();
		contentGUIStyle.font = descriptionFontToUse;
		contentGUIStyle.wordWrap = true;
		contentGUIStyle.normal.textColor = Color.white;
		contentGUIStyle.padding.left = contentGUIStyle.padding.right = (int) (windowDimensions.width / 18);
		// The large top padding pushes the description text below the upper part of the window
		// image.
		contentGUIStyle.padding.top = (int) (windowDimensions.height / 2.75f);
		contentGUIStyle.padding.bottom = (int) (windowDimensions.height / 9);
		
		
		animalText = "";
		
		// Applies the scheme stored by Settings_Manager; values other than 1 or 2 leave the
		// controls as they are.
		ChangeTouchControl(Settings_Manager.__touchControlNumber);
		
		// Until this wait ends, currentAnimalToPick is null, so Update never restores hitOnce and
		// animal taps are not handled.
		yield return new WaitForSeconds(2);
		// The int overload of Random.Range excludes the upper bound, so any index of the array can
		// be picked; an empty array would fail here.
		currentAnimalToPick = animalArray[Random.Range(0,animalArray.Length)];
		animalToPickText.text = "Find the " + currentAnimalToPick.name;
		animalToPickText.Commit();
		hitOnce = true;
	}
	
	/// <summary>
	/// Spawns allObjectsPrefab at the prefab's own position after 0.1 s. It is started once, from
	/// the first LateUpdate.
	/// </summary>
	public IEnumerator PleaseWait(){
	
		
		yield return new WaitForSeconds(0.1f);
			Instantiate(allObjectsPrefab, allObjectsPrefab.transform.position, Quaternion.identity);
	}
	
	/// <summary>
	/// Both outcomes draw a fresh target, which may repeat the previous one. Example: experience
	/// 120 and a wrong pick of 73 gives 47; nothing stops it going below zero.
	/// </summary>
	public void PickAnimal(bool answer) {
		if(answer == true) {
			currency= currency + Random.Range(50,100);
			currencytext.text = "Experience: " + currency;
			currencytext.Commit();
			currentAnimalToPick = animalArray[Random.Range(0,animalArray.Length)];
			animalToPickText.text = "Congrats! Now Find a " + currentAnimalToPick.name;
			animalToPickText.Commit();
		}
		
		if(answer == false) {
			currency = currency - Random.Range(50,100);
			currencytext.text = "Experience: " + currency;
			currencytext.Commit();
			currentAnimalToPick = animalArray[Random.Range(0,animalArray.Length)];
			animalToPickText.text = "Wrong! Now Find a " + currentAnimalToPick.name;
			animalToPickText.Commit();
		}
	}
	
	/// <summary>
	/// Closes the shop and shows the HUD texts again. holdingFood takes isHolding, so after a
	/// purchase the next animal tap feeds, and after closing without buying, taps return to the
	/// quiz.
	/// </summary>
	public void Back() {
		
		animalToPickText.active = true;
		currencytext.active = true;
		
		shopMenu.SetActiveRecursively(false);
		
		removeBack = false;
		holdingFood = isHolding;
	}
	
	/// <summary>
	/// Needs at least 1000 experience; 999 instead spawns the notEnough warning, which is destroyed
	/// after one second. The shown code reads currency here but does not change it.
	/// </summary>
	public void Vitamin() {
		if(currency >= 1000 ){
			
			// Scenes not named here leave holdFood at its previous text.
			if(Application.loadedLevelName == "Jungle")
			holdFood = "You are holding a vitamin. Click on any animal to FEED it (100 Hunger)";
			
			if(Application.loadedLevelName == "Wild" || Application.loadedLevelName == "PreHistoric")
			holdFood = "You are holding a vitamin. Click on any animal to FEED it (100 Hunger)";
			
			isHolding = true;
			foodTextMesh.text = holdFood;
			foodTextMesh.Commit();
			amountToFeed = 100;
		
		Back();
		
			
		}
		else {
			GameObject notEnoughWarning = Instantiate(notEnough, notEnough.transform.position, notEnough.transform.rotation) as GameObject;
			Destroy(notEnoughWarning, 1);
		}
	}
	
	/// <summary>
	/// Threshold 350, feeds 50. Wild and PreHistoric show a different food label.
	/// </summary>
	public void Cereal() {
		if(currency >= 350 ){
			
			if(Application.loadedLevelName == "Jungle")
			holdFood = "You are holding Cereal. Click on any animal to FEED it (50 Hunger)";
			
			if(Application.loadedLevelName == "Wild" || Application.loadedLevelName == "PreHistoric")
			holdFood = "You are holding a Meat. Click on any animal to FEED it (50 Hunger)";
			
			isHolding = true;
			foodTextMesh.text = holdFood;
			foodTextMesh.Commit();
			amountToFeed = 50;
		Back();
		
		}
		else {
			GameObject notEnoughWarning = Instantiate(notEnough, notEnough.transform.position, notEnough.transform.rotation) as GameObject;
			Destroy(notEnoughWarning, 1);
		}
	}
	
	/// <summary>
	/// Threshold 50, feeds 10. Only Wild uses the other label.
	/// </summary>
	public void Grass() {
		if(currency >= 50 ){
			
			if(Application.loadedLevelName == "Jungle" || Application.loadedLevelName == "PreHistoric")
			holdFood = "You are holding Grass. Click on any animal to FEED it (10 Hunger)";
			
			if(Application.loadedLevelName == "Wild")
			holdFood = "You are holding a Bones. Click on any animal to FEED it (10 Hunger)";
			
			isHolding = true;
			foodTextMesh.text = holdFood;
			foodTextMesh.Commit();
			amountToFeed = 10;
		Back();
		}
		else {
			GameObject notEnoughWarning = Instantiate(notEnough, notEnough.transform.position, notEnough.transform.rotation) as GameObject;
			Destroy(notEnoughWarning, 1);
		}
	}
	
	/// <summary>
	/// Threshold 200, feeds 20.
	/// </summary>
	public void Corn() {
		
		if(currency >= 200 ){
			
			if(Application.loadedLevelName == "Jungle")
			holdFood = "You are holding Corn. Click on any animal to FEED it (20 Hunger)";
			
			if(Application.loadedLevelName == "Wild" || Application.loadedLevelName == "PreHistoric")
			holdFood = "You are holding a small animal. Click on any animal to FEED it (20 Hunger)";
			
			isHolding = true;
			foodTextMesh.text = holdFood;
			foodTextMesh.Commit();
			amountToFeed = 20;
		Back();
		
			
		}
		else {
			GameObject notEnoughWarning = Instantiate(notEnough, notEnough.transform.position, notEnough.transform.rotation) as GameObject;
			Destroy(notEnoughWarning, 1);
		}
	}
	
	public void Update () {
		
		// Tap debounce: after an animal tap, further animal taps are ignored until 0.2 s of frame
		// time has built up. Before Start has named an animal, they stay ignored.
		if(!hitOnce && currentAnimalToPick) {
			hitAgainTime = hitAgainTime + Time.deltaTime;
			if(hitAgainTime > 0.2f) {
				hitOnce = true;
				hitAgainTime = 0;
			}
		}
		
		// Runs every frame: the target text is blanked while food is held, and the food text is
		// blanked otherwise.
		if(isHolding) {
			animalToPickText.text = "";
			animalToPickText.Commit();
		}
		else {
			foodTextMesh.text = "";
			foodTextMesh.Commit();
		}
		
		
		if (acceptsTouch) {
			// Check if there is a touch
			if (Input.touchCount == 1) {
				ray = Camera.main.ScreenPointToRay (Input.touches[0].position);
				if(Physics.Raycast(ray.origin, ray.direction*10,out hit)){
					if(Input.touchCount > 0) {
						// Acting only on the Began phase keeps a held finger from firing again on
						// later frames.
						if(Input.GetTouch(0).phase == TouchPhase.Began) {
							// Repeats the checks once per allAnimals entry. The first pass clears
							// hitOnce, so the animal branches act at most once per tap, while the
							// market branch repeats with the same effect.
							for (var i = 0; i < allAnimals.Length; i++){
								if(hit.transform.tag == "Animal" && hitOnce && !holdingFood) {
									
									
									hitOnce = false;
									
									currentAnimalName = hit.transform.name;
									currentAnimal = hit.transform;

									// The tap animation plays only when the hit has an Animation
									// component and its AnimalAttributes names a clip.
									if (hit.transform.GetComponent(typeof(Animation)) && ((AnimalAttributes) hit.transform.GetComponent(typeof(AnimalAttributes))).tapAnimation != null)
										hit.transform.GetComponent(typeof(Animation)).animation.Play(((AnimalAttributes) hit.transform.GetComponent(typeof(AnimalAttributes))).tapAnimation,PlayMode.StopAll);
									// Stops the animal's path-following while its details are
									// shown; the cancel button in ShowAnimalDetail enables it
									// again.
									if (hit.transform.GetComponent(typeof(Waypoint)))
										((Waypoint) hit.transform.GetComponent(typeof(Waypoint))).enabled = false;

									sizeOfAnimalName = windowTitleGUIStyle.CalcSize(new GUIContent(currentAnimalName));
									currentAnimalSound = hit.transform.GetComponent(typeof(AudioSource)) as AudioSource;
									currentImage = ((AnimalAttributes) hit.transform.GetComponent(typeof(AnimalAttributes))).windowImage;
									if (currentAnimalSound != null)
										currentAnimalSound.Play();
									// Matching is by GameObject name, so a scene animal must carry
									// the same name as its animalArray entry.
									if(currentAnimalName == currentAnimalToPick.name) {
										PickAnimal(true);
									}
									else {
										PickAnimal(false);
									}
									// The detail window opens a second later, and touches stay off
									// until it is closed.
									StartCoroutine(TimeToWait());
									
								}
								// holdingFood is set when the market opens, kept by Back only while
								// food is held, and cleared here. That routes this tap to feeding
								// instead of the quiz.
								if(hit.transform.tag == "Animal" && hitOnce && holdingFood) {
									
									hitOnce = false;
									
									((HungerBar) hit.transform.GetComponent(typeof(HungerBar))).hunger = ((HungerBar) hit.transform.GetComponent(typeof(HungerBar))).hunger + amountToFeed;
									
									isHolding = false;
									holdingFood = false;
									
									
									// Feeding also draws a new target but does not change
									// experience.
									currentAnimalToPick = animalArray[Random.Range(0,animalArray.Length)];
									animalToPickText.text = "Now Find a " + currentAnimalToPick.name;
									animalToPickText.Commit();
									
								}
								
							// The HUD texts are hidden when the market opens. Back turns them on
							// again.
							if(hit.transform.tag == "Market" && !isHolding) {
							currencytext.gameObject.active = false;
							animalToPickText.gameObject.active = false;
							}
								if(hit.transform.tag == "Market" && !isHolding) {
									
									removeBack = true;
									
									shopMenu.SetActiveRecursively(true);
									holdingFood = true;
								}	
								
								
							}	
						}
					}
				}
			}
			// Return to level selection when pressing ESC
			if (Input.GetKeyDown(KeyCode.Escape)){
				// Checked only while acceptsTouch is true, so Escape does nothing while the detail
				// window is open.
				Application.LoadLevel("LevelSelection");
			}
		}
	}
	
	public void LateUpdate () {
		if(start) {
			start = false;
			StartCoroutine(PleaseWait());
		}
		// showOnce keeps the end message from being activated again on later frames.
		if(numberOfAnimals <= 0 && showOnce) {
				ShowLostMessage();
				showOnce = false;
		}
		
	}

	/// <summary>
	/// The one-second delay lets the tap animation and sound start before the window covers the
	/// view.
	/// </summary>
	public IEnumerator TimeToWait() {
		yield return new WaitForSeconds(1);
		showAnimalDetail = true;
		acceptsTouch = false;
	}

	public void OnGUI () {
		
		// removeBack is true while the shop is open, which hides the window and both corner
		// buttons.
		if(!removeBack) {
		if (showAnimalDetail) {
			GUI.Window (0, new Rect (windowDimensions.x,windowDimensions.y, windowDimensions.width, windowDimensions.height), ShowAnimalDetail, "");
		} 

		// The back button sits at a third of its own width from the top-left corner. At 1280 wide
		// it is 80 pixels square with a 26.7-pixel margin, and the settings button mirrors it at x
		// = 1280 - 108 = 1172.
		if (GUI.Button (new Rect (backButtonWidth/3, backButtonWidth/3 , backButtonWidth , backButtonWidth), backButtonPicture, buttonImageStyle)) {
			Application.LoadLevel("LevelSelection");
		}
		if (GUI.Button (new Rect (screenWidth - backButtonWidth*1.35f , backButtonWidth/3 , backButtonWidth , backButtonWidth), settingsIcon, buttonImageStyle)) {
			ChangeSettings();
		}
			
		}
		
	}
	
	/// <summary>
	/// Scheme 1 enables the first pad pair and MyFPS. Scheme 2 enables the second pad pair,
	/// leftPad/rightPad and FirstPersonControl. Each branch disables the other scheme's textures.
	/// </summary>
	public void ChangeTouchControl (int controlNumber) {
		if(controlNumber==1) {
			leftTouchPadControl1GUITexture.guiTexture.enabled = true;
			rightTouchPadControl1GUITexture.guiTexture.enabled = true;
			
			leftTouchPadControl2GUITexture.guiTexture.enabled = false;
			rightTouchPadControl2GUITexture.guiTexture.enabled = false;
			
			((Joystick) leftTouchPadControl2GUITexture.GetComponent(typeof(Joystick))).enabled = false;
			((Joystick) rightTouchPadControl2GUITexture.GetComponent(typeof(Joystick))).enabled = false;
			
			leftPad.guiTexture.enabled = false;
			rightPad.guiTexture.enabled = false;
			
				// Moves the left pad to the screen origin and stretches its inset over the whole
				// screen before scaling the transform.
				Vector3 padPosition = leftTouchPadControl1GUITexture.transform.position;
				padPosition.x = 0;
				padPosition.y = 0;
				leftTouchPadControl1GUITexture.transform.position = padPosition;
				Rect padInset = leftTouchPadControl1GUITexture.pixelInset;
				padInset.x = 0;
				padInset.y = 0;
				padInset.width = Screen.width;
				padInset.height = Screen.height;
				leftTouchPadControl1GUITexture.pixelInset = padInset;
			    leftTouchPadControl1GUITexture.transform.localScale = new Vector3(0.5f, 0.5f, 0);
			
			FirstPersonControlScript.enabled = false;
			MyFPSScript.enabled = true;
		}
		else if(controlNumber==2) {
			leftTouchPadControl1GUITexture.guiTexture.enabled = false;
			rightTouchPadControl1GUITexture.guiTexture.enabled = false;
			
			((Joystick) leftTouchPadControl1GUITexture.GetComponent(typeof(Joystick))).enabled = false;
			((Joystick) rightTouchPadControl1GUITexture.GetComponent(typeof(Joystick))).enabled = false;
			
			leftTouchPadControl2GUITexture.guiTexture.enabled = true;
			rightTouchPadControl2GUITexture.guiTexture.enabled = true;
			
			leftPad.guiTexture.enabled = true;
			rightPad.guiTexture.enabled = true;
			
			Rect leftInset = leftTouchPadControl2GUITexture.pixelInset;
			// Both dimensions use the screen width, so the pads are square: 1280 wide gives
			// 320x320.
			leftInset.width = Screen.width/4;
			leftInset.height = Screen.width/4;
			leftTouchPadControl2GUITexture.pixelInset = leftInset;
			Rect rightInset = rightTouchPadControl2GUITexture.pixelInset;
			rightInset.width = Screen.width/4;
			rightInset.height = Screen.width/4;
			rightTouchPadControl2GUITexture.pixelInset = rightInset;
			
			FirstPersonControlScript.enabled = true;
			MyFPSScript.enabled = false;
		}
	}
	
	public void ChangeSettings () {
		// Stores this level's name for Settings_Manager before the Settings scene replaces this
		// one.
		Settings_Manager.__previousLevelName = currentLevelName;
		Application.LoadLevel("Settings");

	}
	
	/// <summary>
	/// The window draws the tapped animal's picture stretched over its full area, with a close
	/// button at the picture's native size. The button's right gap is a quarter of its width.
	/// </summary>
	public void ShowAnimalDetail (int windowID) {
		GUI.DrawTexture(new Rect(0, 0, windowDimensions.width, windowDimensions.height), currentImage, ScaleMode.StretchToFill,true,0);
		
		if (GUI.Button (new Rect (windowDimensions.width - cancelButtonPicture.width*1.25f , cancelButtonPicture.height*0.25f, cancelButtonPicture.width , cancelButtonPicture.height), cancelButtonPicture, buttonImageStyle)) {
			showAnimalDetail = false;
			acceptsTouch = true;
			// currentAnimal was set by the same tap that opened the window, so its path-following
			// resumes here.
			if (currentAnimal.GetComponent(typeof(Waypoint)))
				((Waypoint) currentAnimal.GetComponent(typeof(Waypoint))).enabled = true;
			
		}
	}
	
	public void Restart () {
		// Reloading the current scene runs Awake again, which resets showOnce and amountToFeed.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void ShowLostMessage() {
		// Activates the end message and all of its children.
		endMessage.SetActiveRecursively(true);
	}
}
