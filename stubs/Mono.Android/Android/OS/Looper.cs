// Android host stand-in: android.os.Looper. The main looper is one thread that runs posted work in order
// (Android's UI thread); everything the app does on the main thread runs there.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed partial class Looper : Java.Lang.Object
	{
		static readonly Lazy<Looper> main = new Lazy<Looper> (() => new Looper ());
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();
		readonly Thread thread;

		Looper ()
		{
			thread = new Thread (Loop) { IsBackground = true, Name = "main" };
			thread.Start ();
		}

		public static Looper MainLooper => main.Value;
		public static Looper MyLooper () => main.IsValueCreated && Thread.CurrentThread == main.Value.thread ? main.Value : null;
		public Thread Thread => thread;
		public bool IsCurrentThread => Thread.CurrentThread == thread;

		// An exception thrown by posted work is reported by this handler (default: written to stderr) and the loop goes on.
		public static Action<Exception> UncaughtException { get; set; } = e => Console.Error.WriteLine ("main looper: " + e);

		internal void Post (Action action) => queue.Add (action);

		void Loop ()
		{
			SynchronizationContext.SetSynchronizationContext (new LooperSynchronizationContext (this));
			foreach (var action in queue.GetConsumingEnumerable ()) {
				try { action (); }
				catch (Exception e) { UncaughtException (e); }
			}
		}

		sealed class LooperSynchronizationContext : SynchronizationContext
		{
			readonly Looper looper;
			public LooperSynchronizationContext (Looper looper) { this.looper = looper; }
			public override void Post (SendOrPostCallback d, object state) => looper.Post (() => d (state));
			public override void Send (SendOrPostCallback d, object state)
			{
				if (looper.IsCurrentThread) { d (state); return; }
				using var done = new ManualResetEventSlim ();
				looper.Post (() => { try { d (state); } finally { done.Set (); } });
				done.Wait ();
			}
			public override SynchronizationContext CreateCopy () => this;
		}
	}
}
