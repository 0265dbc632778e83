// Small working replacement for the Boo language runtime helpers that the converted scripts call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins a string and a value as text: "00" and 5 give "005".</summary>
		public static string op_Addition(string left, object right) => left + Convert.ToString(right, CultureInfo.InvariantCulture);

		/// <summary>False for null, false and zero.</summary>
		public static bool ToBool(object value) => value is bool b ? b : value is IConvertible c && !(value is string) ? c.ToDouble(CultureInfo.InvariantCulture) != 0 : value != null;

		/// <summary>Returns the value as the asked type.</summary>
		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
	}
}
