// Binding of pl.droidsonroids.gif.GifOptions (missing from the part), in the generated shape; only the members the part calls.
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Droidsonroids.Gif
{
	[global::Android.Runtime.Register ("pl/droidsonroids/gif/GifOptions", DoNotGenerateAcw=true)]
	public partial class GifOptions : global::Java.Lang.Object {
		/// <summary>
		/// The JNI member table for pl/droidsonroids/gif/GifOptions. No members here use it beyond
		/// the peer properties.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/droidsonroids/gif/GifOptions", typeof (GifOptions));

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
		/// The only constructor takes an existing Java reference. So a GifOptions in managed code
		/// always wraps an object that Java created.
		/// </summary>
		protected GifOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

	}
}
