/*
 * Drives the Loading scene. It stretches the background to the screen and shows a random animal
 * fact in a font matched to the DPI. It then loads the scene named in the static levelToLoad
 * asynchronously while OnGUI draws a progress bar whose fill steps through six textures.
 * LevelSelection_Manager.LoadLevel sets levelToLoad before this scene opens.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Loading_Manager : MonoBehaviour
{
	public GUITexture backgroundGUI;
	[NonSerialized]
	public static string levelToLoad;
	private float percentage;
	private Vector2 pos,size;
	public Texture2D progressBarEmpty;
	public Texture2D[] progressBarFull;
	private Texture2D currentProgress;
	public bool showAnimalFact = true;
	private Vector2 sizeOfFactText;
	public string[] animalFacts;
	private int factRandomNumber;
	private GUIStyle factTextStyle;

	private Font messageFontToUse;
	public Font[] Font_Myr_Array;
	private float screenDPI;
	public tk2dTextMesh textFact;
	

	public virtual void Awake()
	{
		screenDPI = Screen.dpi;
		// Integer division. At 1280 by 720 the bar is 640 by 72 at x 320 and y 576, and OnGUI
		// draws it 40 pixels higher, at 536.
		size.x = Screen.width-(Screen.width/2);
		size.y = (Screen.height/10);
		pos.x = (Screen.width/2 - size.x/2);
		pos.y = (Screen.height-(size.y*2));
		
		Rect inset = backgroundGUI.pixelInset;
		inset.width = Screen.width;
		backgroundGUI.pixelInset = inset;
		inset = backgroundGUI.pixelInset;
		inset.height = Screen.height;
		backgroundGUI.pixelInset = inset;
	}
	
	public virtual IEnumerator Start()
	{

		if(screenDPI < 200)
			messageFontToUse = Font_Myr_Array[0];
		else if(screenDPI >= 200 && screenDPI < 225)
			messageFontToUse = Font_Myr_Array[1];
		else if(screenDPI >= 225 && screenDPI < 250)
			messageFontToUse = Font_Myr_Array[2];
		else if(screenDPI >= 250 && screenDPI < 275)
			messageFontToUse = Font_Myr_Array[3];
		else if(screenDPI >= 275 && screenDPI < 300)
			messageFontToUse = Font_Myr_Array[4];
		else if(screenDPI >= 300 && screenDPI < 325)
			messageFontToUse = Font_Myr_Array[5];
		else if(screenDPI >= 325 && screenDPI < 350)
			messageFontToUse = Font_Myr_Array[6];
		else if(screenDPI >= 350 && screenDPI < 375)
			messageFontToUse = Font_Myr_Array[7];
		else if(screenDPI >= 375)
			messageFontToUse = Font_Myr_Array[8];

		factTextStyle = new GUIStyle();
		factTextStyle.font = messageFontToUse;
		factTextStyle.normal.textColor = Color.cyan;

		showAnimalFact = true;

		// Picks 0 to 24, so animalFacts needs at least 25 entries; Commit follows the text change
		// so the mesh shows it.
		factRandomNumber = UnityEngine.Random.Range(0, 25);
		textFact.text = animalFacts[factRandomNumber];
		sizeOfFactText = factTextStyle.CalcSize (new GUIContent(animalFacts[factRandomNumber]));	
		textFact.Commit();
		
		yield return StartCoroutine(ShowProgress(levelToLoad));
	}
	
	public virtual IEnumerator ShowProgress(string levelName)
	{
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		
		while (!async.isDone)
		{
			// Rounds to two decimals; 0.456 becomes 0.46 and selects progressBarFull[2]. A value
			// exactly on a boundary, such as 0.3, matches no branch and keeps the previous
			// texture.
			percentage = Mathf.Round(async.progress * 100)/100;
			
			if(percentage < 0.1f)
				currentProgress = progressBarFull[0];
			else if(percentage > 0.1f && percentage < 0.3f)
				currentProgress = progressBarFull[1];
			else if(percentage > 0.3f && percentage < 0.5f)
				currentProgress = progressBarFull[2];
			else if(percentage > 0.5f && percentage < 0.7f)
				currentProgress = progressBarFull[3];
			else if(percentage > 0.7f && percentage < 0.85f)
				currentProgress = progressBarFull[4];
			else if(percentage > 0.85f)
				currentProgress = progressBarFull[5];
			
			// Checks once per frame, so OnGUI redraws the bar between updates.
			yield return null;
		}
	}
	
	public virtual void OnGUI()
	{		
		
		GUI.DrawTexture(new Rect(pos.x,pos.y-40,size.x,size.y), progressBarEmpty);
		GUI.DrawTexture(new Rect(pos.x,pos.y-40,size.x,size.y), currentProgress);
	}
}
