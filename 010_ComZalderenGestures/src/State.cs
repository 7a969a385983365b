// Binding of com.zalderen.gestures.State (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures
{
	[global::Android.Runtime.Register ("com/zalderen/gestures/State", DoNotGenerateAcw=true)]
	public partial class State : global::Java.Lang.Object {
		/// <summary>
		/// Ties the JNI name com/zalderen/gestures/State to this type; every member below reads
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zalderen/gestures/State", typeof (State));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base compares these with the instance's actual class to tell the bound class from a
		/// managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Takes an existing JNI reference; the ownership flag decides what the base does with the
		/// reference it is given.
		/// </summary>
		protected State (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
