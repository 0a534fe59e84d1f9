// Stand-in for the engine's legacy script runtime library UnityScript.Lang (the dynamic Array and the
// built-in parse functions), written from the game's calls. No package registry serves it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
	/// <summary>A growing list of objects: pushes, removes, counts, and grows when an index past its end is set.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array() { }
		public Array(params object[] values) { items.AddRange(values); }
		public Array(IEnumerable values) { foreach (object v in values) items.Add(v); }

		public static implicit operator Array(System.Array values) { return values == null ? null : new Array((IEnumerable)values); }

		public int length { get { return items.Count; } set { while (items.Count > value) items.RemoveAt(items.Count - 1); while (items.Count < value) items.Add(null); } }
		public int Count { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set { if (index >= items.Count) length = index + 1; items[index] = value; }
		}

		public int Push(object value) { items.Add(value); return items.Count; }
		public void Add(object value) { items.Add(value); }
		public object Shift() { object v = items[0]; items.RemoveAt(0); return v; }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Remove(object value) { int i = items.FindIndex(v => Equals(v, value)); if (i >= 0) items.RemoveAt(i); }
		public void Clear() { items.Clear(); }
		public string join(string separator) { return string.Join(separator, items.Select(v => v == null ? "" : v.ToString())); }
		public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
		public override string ToString() { return join(","); }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(string value) { return int.Parse(value); }
		public static int parseInt(float value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(value); }
		public static float parseFloat(float value) { return value; }
	}
}
