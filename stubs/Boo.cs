// Stand-ins for two runtime classes of the Boo and UnityScript compilers the game's scripts were
// converted from (Boo.Lang.Runtime.RuntimeServices, UnityScript.Lang.Array). Not the makers' code:
// only the members the converted scripts call, written from those calls.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int NormalizeArrayIndex(Array array, int index)
		{
			return index < 0 ? array.Length + index : index;
		}
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		/// <summary>
		/// Always empty here, unlike UnityScript's Array, which returns the items pushed into it.
		/// </summary>
		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}
	}
}
