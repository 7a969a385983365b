// Android host stand-in: plain replacement of java.lang.Process over a System.Diagnostics.Process.
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Process", DoNotGenerateAcw = true)]
	public partial class Process : Object
	{
		readonly System.Diagnostics.Process process;
		public Process (System.Diagnostics.Process process) { this.process = process; }
		public virtual void Destroy () { if (process != null && !process.HasExited) process.Kill (); }
		/// <summary>
		/// With no process this stub returns 0 at once, where Java's waitFor blocks until exit.
		/// </summary>
		public virtual int WaitFor () { process?.WaitForExit (); return process?.ExitCode ?? 0; }
	}
}
