// Binding of pl.droidsonroids.gif.GifImageView (missing from the part), in the generated shape; only the
// constructor 003 calls (SetImageDrawable is ImageView's).
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Droidsonroids.Gif
{
	[global::Android.Runtime.Register ("pl/droidsonroids/gif/GifImageView", DoNotGenerateAcw=true)]
	public partial class GifImageView : global::Android.Widget.ImageView {
		/// <summary>
		/// The JNI member table for pl/droidsonroids/gif/GifImageView. The constructor finds the
		/// Java (Context) constructor in it by the signature string in __id.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/droidsonroids/gif/GifImageView", typeof (GifImageView));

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
		/// Wraps an existing Java view. transfer tells whether the wrapper owns the reference it is
		/// given.
		/// </summary>
		protected GifImageView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe GifImageView (global::Android.Content.Context context) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Landroid/content/Context;)V";

			// Skips creation when this wrapper already has a Java object, so one wrapper never
			// gets two views.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context becomes a null JNI reference.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The new local reference passes to this wrapper. FinishCreateInstance then runs
				// with the handle already bound.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the Context wrapper alive until the Java constructor has returned.
				global::System.GC.KeepAlive (context);
			}
		}
	}
}
