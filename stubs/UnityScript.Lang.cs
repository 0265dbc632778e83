// Small working replacement for the UnityScript language runtime (its Array) that the converted scripts call.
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
}
