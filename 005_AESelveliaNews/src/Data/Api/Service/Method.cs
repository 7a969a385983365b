/*
 * Wraps constants of the Java enum ae/selvelia/news/data/api/service/Method; like other
 * Java.Lang.Enum peers its values are handed over from Java, and its one constructor wraps rather
 * than creates them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api.Service {
	/// <summary>
	/// Java enum of request methods; its constants are not read from managed code.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/service/Method", DoNotGenerateAcw=true)]
	public sealed partial class Method : global::Java.Lang.Enum {
		/// <summary>
		/// Static member table shared by every Method wrapper.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/service/Method", typeof (Method));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal Method (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
