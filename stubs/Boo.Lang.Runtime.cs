// Small working replacement for the Boo language runtime helpers that the converted scripts call.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>False for null, false and zero.</summary>
		public static bool ToBool(object value) => value is bool b ? b : value is IConvertible c && !(value is string) ? c.ToDouble(CultureInfo.InvariantCulture) != 0 : value != null;
	}
}
