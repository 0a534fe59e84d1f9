// Stand-in for the legacy script runtime library Boo.Lang (Hash and Runtime.RuntimeServices), written
// from the game's calls. No package registry serves it.
using System;
using System.Collections;

namespace Boo.Lang
{
	/// <summary>A table of values by key.</summary>
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return string.Concat(a, b); }
		public static string op_Addition(string a, object b) { return string.Concat(a, b); }
		public static string op_Addition(object a, string b) { return string.Concat(a, b); }

		/// <summary>Equality as the script language has it: numbers by value whatever their type.</summary>
		public static bool EqualityOperator(object a, object b)
		{
			if (a == null || b == null) return a == null && b == null;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}

		static bool IsNumber(object o)
		{
			switch (Type.GetTypeCode(o.GetType()))
			{
				case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16: case TypeCode.Int32:
				case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
					return true;
				default: return false;
			}
		}

		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}
