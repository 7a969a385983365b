// Binding of pl.droidsonroids.gif.InputSource (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Droidsonroids.Gif
{
	[global::Android.Runtime.Register ("pl/droidsonroids/gif/InputSource", DoNotGenerateAcw=true)]
	public abstract partial class InputSource : global::Java.Lang.Object {
		/// <summary>
		/// The JNI member table for pl/droidsonroids/gif/InputSource.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/droidsonroids/gif/InputSource", typeof (InputSource));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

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
		/// The class is abstract and has only this wrapping constructor. Managed code therefore
		/// gets an InputSource only by wrapping a Java reference it was handed, never by creating
		/// one here.
		/// </summary>
		protected InputSource (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
