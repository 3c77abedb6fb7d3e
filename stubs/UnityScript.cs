// Stand-in for UnityScript's dynamic Array (UnityScript.Lang.Array) and for Boo's runtime
// namespace (Boo.Lang.Runtime), which gameController names but does not use.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public void Add(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices { }
}
