// Stand-in for Boo's runtime: not it. Only the concatenation that the scripts' labels call.
namespace Boo.Lang.Runtime;

public static class RuntimeServices {
	public static string op_Addition(string lhs, object rhs) => lhs + rhs;
}
