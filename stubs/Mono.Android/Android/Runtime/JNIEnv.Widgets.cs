// Android host stand-in: the JNIEnv members the widget bindings (parts 005-007) call beyond Runtime.cs.
namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		// The class reference a binding keeps for the life of the process; "global" only says so.
		public static System.IntPtr FindClass (string classname, bool global) => FindClass (classname);
	}
}
