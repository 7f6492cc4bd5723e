// Stand-in for the UnityScript runtime (UnityScript.Lang): its growable Array and the runtime
// services that converted for-in loops call, only as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public void Add (object value)
		{
			items.Add(value);
		}

		/// <summary>A plain array of the type, holding the items in order.</summary>
		public System.Array ToBuiltin (Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue(items[i], i);
			return result;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator (object collection)
		{
			return ((IEnumerable) collection).GetEnumerator();
		}

		/// <summary>Writes a loop's element back; the elements here are references, so nothing is to be written.</summary>
		public static void Update (IEnumerator enumerator, object value)
		{
		}
	}
}
