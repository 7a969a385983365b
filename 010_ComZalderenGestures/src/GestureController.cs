// Binding of com.zalderen.gestures.GestureController (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/GestureController", DoNotGenerateAcw=true)]
	public partial class GestureController : global::Java.Lang.Object {
		/// <summary>
		/// Static peer table naming com/zalderen/gestures/GestureController, from which class_ref
		/// and both threshold members read.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/GestureController", typeof (GestureController));

		/// <summary>
		/// Each get reads the handle from the peer table; the class keeps no field for it.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the static table, shared by every instance.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor here wraps a Java object that already exists; none creates one.
		/// </summary>
		protected GestureController (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
