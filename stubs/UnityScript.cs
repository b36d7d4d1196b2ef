// Stand-in for the UnityScript runtime (UnityScript.Lang): its loosely typed, growable Array and
// the enumeration helpers that compiled UnityScript loops call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array()
		{
		}

		public Array(IEnumerable values)
		{
			foreach (object value in values) items.Add(value);
		}

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public Array slice(int start, int end) { return new Array(items.GetRange(start, end - start)); }

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		public static implicit operator Array(System.Array values) { return new Array(values); }
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) { return ((IEnumerable)collection).GetEnumerator(); }

		/// <summary>
		/// This stub does nothing, whereas UnityScript's runtime writes the changed loop value back
		/// into the collection being enumerated.
		/// </summary>
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}
}
