/*
 * Makes a square pad Screen.width / 7 pixels wide, using integer division, so a width of 1000
 * gives 142. The rect's x is set two sides in from the right and its y half a side up, and it is
 * assigned to pixelInset every frame.
 */
using UnityEngine;

using System;



[Serializable]
public class Position : MonoBehaviour
{
	public GUITexture rightPad;
	
	public Rect rightPadRect;
	
	public float rightPadWidth;
	
	public float rightPadHeight;

	public virtual void Start ()
	{
		rightPadWidth = Screen.width / 7;
		rightPadHeight = rightPadWidth;
		rightPadRect = new Rect(Screen.width - rightPadWidth * 2, rightPadHeight * 0.5f, rightPadWidth, rightPadHeight);
	}

	public virtual void Update ()
	{
		rightPad.pixelInset = rightPadRect;
	}
}
