/*
 * Inspector-set data for an animal: description, window image and tap animation name.
 */
using System;


using UnityEngine;



[Serializable]
public class AnimalAttributes : MonoBehaviour
{
	public string description;
	
	public Texture2D windowImage;
	
	public string tapAnimation;
}
