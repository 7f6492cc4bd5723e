/*
 * While a collider stays in this trigger, objects tagged Animal have their parent deactivated, and
 * objects tagged Tree are deactivated along with their children. On exit, Animal parents are
 * reactivated, but only objects tagged TreeOn are reactivated recursively.
 */
using UnityScript.Lang;

using System;

using Boo.Lang.Runtime;


using UnityEngine;



[Serializable]
public class ActivateObjectsOnCollider : MonoBehaviour
{
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
	}

	public virtual void OnTriggerStay ( Collider other )
	{
		if (other.gameObject.tag == "Animal")
		{
			other.transform.parent.gameObject.active = false;
		}
		if (other.gameObject.tag == "Tree")
		{
			other.transform.gameObject.SetActiveRecursively(false);
		}
	}

	public virtual void OnTriggerExit ( Collider other )
	{
		if (other.gameObject.tag == "Animal")
		{
			other.transform.parent.gameObject.active = true;
		}
		if (other.gameObject.tag == "TreeOn")
		{
			other.transform.gameObject.SetActiveRecursively(true);
		}
	}
}
