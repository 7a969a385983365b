// Android host stand-in: plain replacement of android.os.PowerManager and its WakeLock; locks are only counted.
using System;
using Android.Runtime;

namespace Android.OS
{
	[Flags]
	public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26, ProximityScreenOff = 32, AcquireCausesWakeup = 268435456, OnAfterRelease = 536870912 }

	[Register ("android/os/PowerManager", DoNotGenerateAcw = true)]
	public sealed partial class PowerManager : Java.Lang.Object
	{
		public PowerManager () { }
		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag) => new WakeLock ();
		public bool IsInteractive => true;

		public sealed partial class WakeLock : Java.Lang.Object
		{
			int held;
			public bool IsHeld => held > 0;
			public void Acquire () => held++;
			/// <summary>
			/// The timeout is ignored here, unlike Android, which releases the lock once it passes.
			/// </summary>
			public void Acquire (long timeout) => held++;
			public void Release () { if (held > 0) held--; }
			public void Release (WakeLockFlags flags) => Release ();
		}
	}
}
