/*
 * Lets the runtime wrap a Java object of the abstract text watcher class in a concrete managed
 * type, using the handle-taking constructor and one shared member table.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.Shared.Utils {
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/AbstractTextWatcher", DoNotGenerateAcw=true)]
	internal class AbstractTextWatcherInvoker : global::AE.Selvelia.Shared.Utils.AbstractTextWatcher {

		public AbstractTextWatcherInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Keyed by the Java class path, so Java-side lookups resolve against that class.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("ae/selvelia/shared/utils/AbstractTextWatcher", typeof (AbstractTextWatcherInvoker));
	}
}
