/*
 * Wraps ae/selvelia/news/data/prefs/TwNewsPrefs objects for managed code: JNI lookups go through
 * the static member table and instances are adopted from existing Java references.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Prefs {
	/// <summary>
	/// The news widget's preferences; no member of it is called from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/prefs/TwNewsPrefs", DoNotGenerateAcw=true)]
	public sealed partial class TwNewsPrefs : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/prefs/TwNewsPrefs", typeof (TwNewsPrefs));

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
		/// Adopts a Java reference; with a transferring ownership value the wrapper becomes the one
		/// responsible for releasing it.
		/// </summary>
		internal TwNewsPrefs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
