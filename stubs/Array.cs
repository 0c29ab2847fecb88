/*
 * Stand-in for UnityScript's runtime Array (UnityScript.Lang.Array): a growable list of objects.
 */
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } }
		public void Add(object value) { items.Add(value); }
		public void Clear() { items.Clear(); }
	}
}
