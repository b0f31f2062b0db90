// Replacement for UnityScript's runtime (UnityScript.Lang.Array): a growable list of untyped items.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public Array(int length)
		{
			for (int i = 0; i < length; i++)
				items.Add(null);
		}

		public Array(params object[] values)
		{
			items.AddRange(values);
		}

		public static implicit operator Array(int[] values)
		{
			Array a = new Array(0);
			foreach (int v in values)
				a.items.Add(v);
			return a;
		}

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public int length
		{
			get { return items.Count; }
		}
	}
}
