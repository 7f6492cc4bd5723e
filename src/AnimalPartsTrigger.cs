/*
 * Shows or hides four assigned part objects as colliders tagged Part1 to Part4 enter or leave this
 * trigger. Each tag maps to the part with the same number.
 */
using System;

using UnityEngine;



[Serializable]
public class AnimalPartsTrigger : MonoBehaviour
{
	public GameObject AnimalPart1;
	
	public GameObject AnimalPart2;
	
	public GameObject AnimalPart3;
	
	public GameObject AnimalPart4;

	public virtual void OnTriggerEnter ( Collider other )
	{
		// Each part field must be assigned before a collider with its tag arrives, because
		// SetActiveRecursively is called on it directly.
		if (other.gameObject.tag == "Part1")
		{
			AnimalPart1.SetActiveRecursively(true);
		}
		if (other.gameObject.tag == "Part2")
		{
			AnimalPart2.SetActiveRecursively(true);
		}
		if (other.gameObject.tag == "Part3")
		{
			AnimalPart3.SetActiveRecursively(true);
		}
		if (other.gameObject.tag == "Part4")
		{
			AnimalPart4.SetActiveRecursively(true);
		}
	}

	public virtual void OnTriggerExit ( Collider other )
	{
		if (other.gameObject.tag == "Part1")
		{
			AnimalPart1.SetActiveRecursively(false);
		}
		if (other.gameObject.tag == "Part2")
		{
			AnimalPart2.SetActiveRecursively(false);
		}
		if (other.gameObject.tag == "Part3")
		{
			AnimalPart3.SetActiveRecursively(false);
		}
		if (other.gameObject.tag == "Part4")
		{
			AnimalPart4.SetActiveRecursively(false);
		}
	}
}
