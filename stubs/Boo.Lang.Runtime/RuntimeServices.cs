// Stand-in for the Boo runtime's RuntimeServices, which UnityScript code converted to C# calls:
// only the coercion that the game's scripts use.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>A value that already is of the type stays as it is; others are converted.</summary>
		public static object Coerce (object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}
	}
}
