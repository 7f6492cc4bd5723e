// Stand-in for 2D Toolkit's tk2dTextMesh: a text on the screen that shows what was last committed.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	/// <summary>Stand-in only: the text that shows.</summary>
	public string committed = "";

	public void Commit ()
	{
		committed = text;
	}
}
