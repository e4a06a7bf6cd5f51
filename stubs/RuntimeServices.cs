// Stand-in for Boo's runtime (Boo.Lang.Runtime), which compiled UnityScript calls: only the string join.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, object right)
		{
			return left + right;
		}
	}
}
