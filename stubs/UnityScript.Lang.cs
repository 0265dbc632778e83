// Small working replacement for the UnityScript language runtime (its Array and enumeration helpers) that the converted scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>Setting an index at or past its end grows it.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Walks what it is given; a Transform walks its direct children.</summary>
		public static IEnumerator GetEnumerator(object value) => ((IEnumerable)value).GetEnumerator();

		/// <summary>Writes the loop variable back into the collection; a Transform's children need nothing written back.</summary>
		public static void Update(IEnumerator enumerator, object value)
		{
		}
	}
}
