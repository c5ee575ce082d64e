// Stand-in for the UnityScript runtime helpers (Boo.Lang.Runtime) that the scripts turned
// from UnityScript into C# still call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static int UnboxInt32(object value) => Convert.ToInt32(value);
	}
}
