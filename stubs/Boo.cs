// Stand-in for the Boo runtime (Boo.Lang) that the UnityScript-compiled scripts call: Hash and the
// RuntimeServices helpers for loose typing (string concatenation, coercion, unboxing, equality).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right) { return left + right; }

		public static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type == typeof(string)) return value.ToString();
			MethodInfo conversion = type.GetMethods(BindingFlags.Public | BindingFlags.Static)
				.FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == type && m.GetParameters()[0].ParameterType.IsInstanceOfType(value));
			if (conversion != null) return conversion.Invoke(null, new object[] { value });
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

		public static bool UnboxBoolean(object value) { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); }

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (IsNumber(value)) return Convert.ToDouble(value) != 0;
			return true;
		}

		public static bool EqualityOperator(object left, object right)
		{
			if (left == null || right == null) return left == right;
			if (IsNumber(left) && IsNumber(right)) return Convert.ToDouble(left) == Convert.ToDouble(right);
			return left.Equals(right);
		}

		static bool IsNumber(object value)
		{
			return value is int || value is float || value is double || value is long || value is short || value is byte || value is decimal;
		}
	}
}
