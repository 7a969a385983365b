// Binding of pl.droidsonroids.gif.GifDrawable (missing from the part), in the generated shape; only the
// constructor 003 calls and the members Drawable makes abstract.
using System;
using Android.Runtime;
using Java.Interop;

namespace PL.Droidsonroids.Gif
{
	[global::Android.Runtime.Register ("pl/droidsonroids/gif/GifDrawable", DoNotGenerateAcw=true)]
	public partial class GifDrawable : global::Android.Graphics.Drawables.Drawable {
		/// <summary>
		/// The JNI member table for the Java class pl/droidsonroids/gif/GifDrawable. Each member
		/// below looks up its Java method through this table by the name-and-signature string in
		/// its __id, so each string must match the Java signature exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("pl/droidsonroids/gif/GifDrawable", typeof (GifDrawable));

		/// <summary>
		/// `new` hides the inherited class_ref. Code in this assembly then gets GifDrawable's Java
		/// class handle rather than Drawable's.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returning this class's own table makes the Invoke calls below resolve against
		/// GifDrawable and not against Drawable.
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
		/// Wraps a Java object that already exists, such as one returned from Java. The transfer
		/// argument says whether the wrapper takes over the given reference or leaves it to the
		/// caller.
		/// </summary>
		protected GifDrawable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Ljava/io/File;)V", "")]
		public unsafe GifDrawable (global::Java.IO.File file) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/io/File;)V";

			// A handle is already set when the Java side created this instance first. Returning
			// early keeps a second Java object from being made for the same wrapper.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null file is passed to Java as a null reference, and the Java constructor
				// decides what that means.
				__args [0] = new JniArgumentValue ((file == null) ? IntPtr.Zero : ((global::Java.Lang.Object) file).Handle);
				// Creation takes two steps around SetHandle. The Java object is made, this wrapper
				// is bound to its handle, and only then does FinishCreateInstance complete
				// construction with the same arguments.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// TransferLocalRef hands the local reference from StartCreateInstance over to this
				// wrapper.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the managed File alive until the JNI call has returned, so its handle
				// cannot be released while Java still uses it.
				global::System.GC.KeepAlive (file);
			}
		}

		public override unsafe int Opacity {
			[Register ("getOpacity", "()I", "GetGetOpacityHandler")]
			get {
				const string __id = "getOpacity.()I";
				// The null argument pointer is right here because getOpacity takes no arguments.
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
		}

		[Register ("draw", "(Landroid/graphics/Canvas;)V", "GetDraw_Landroid_graphics_Canvas_Handler")]
		public override unsafe void Draw (global::Android.Graphics.Canvas canvas)
		{
			const string __id = "draw.(Landroid/graphics/Canvas;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				// A null canvas is sent as a null reference, like the file in the constructor.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (canvas);
			}
		}

		[Register ("setAlpha", "(I)V", "GetSetAlpha_IHandler")]
		public override unsafe void SetAlpha (int alpha)
		{
			const string __id = "setAlpha.(I)V";
			// An int is passed by value, so there is no object to keep alive and no try/finally.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (alpha);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		[Register ("setColorFilter", "(Landroid/graphics/ColorFilter;)V", "GetSetColorFilter_Landroid_graphics_ColorFilter_Handler")]
		public override unsafe void SetColorFilter (global::Android.Graphics.ColorFilter colorFilter)
		{
			const string __id = "setColorFilter.(Landroid/graphics/ColorFilter;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((colorFilter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) colorFilter).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (colorFilter);
			}
		}
	}
}
