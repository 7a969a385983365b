// Binding of com.zalderen.gestures.animation.ViewPosition (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures.Animation
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/animation/ViewPosition", DoNotGenerateAcw=true)]
	public partial class ViewPosition : global::Java.Lang.Object {
		/// <summary>
		/// One table per bound class: it holds the JNI name
		/// com/zalderen/gestures/animation/ViewPosition and the managed type used for lookups.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/animation/ViewPosition", typeof (ViewPosition));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Handle and type of the bound class; an instance whose runtime type differs is treated as
		/// a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only subclasses and the runtime wrap an existing Java object; no
		/// constructor here creates a new one.
		/// </summary>
		protected ViewPosition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
