/*
 * One second after start, a coroutine activates every direct child of this object together with
 * all of its descendants. ObjDisable does the same with false. Neither method touches the object
 * itself.
 */
using UnityScript.Lang;

using System;

using Boo.Lang.Runtime;

using System.Collections;

using UnityEngine;



[Serializable]
public class ActivateObjects : MonoBehaviour
{
	public virtual void Start ()
	{
		StartCoroutine_Auto(Do());
	}

	public virtual IEnumerator Do ()
	{
		yield return new WaitForSeconds(1);
		ObjEnable();
	}

	public virtual void ObjDisable ()
	{
		Transform o;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object obj = enumerator.Current;
			// Enumerating a Transform yields its direct children. Any item that is not already a
			// Transform is coerced before the cast.
			if (!(obj is Transform))
			obj = RuntimeServices.Coerce(obj, typeof(Transform));
			o = (Transform) obj;
			o.gameObject.SetActiveRecursively(false);
			UnityRuntimeServices.Update(enumerator, o);
		}
	}

	public virtual void ObjEnable ()
	{
		Transform o;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(transform);
		while (enumerator.MoveNext())
		{
			object obj = enumerator.Current;
			if (!(obj is Transform))
			obj = RuntimeServices.Coerce(obj, typeof(Transform));
			o = (Transform) obj;
			o.gameObject.SetActiveRecursively(true);
			UnityRuntimeServices.Update(enumerator, o);
		}
	}
}
