/*
 * Wraps a Java Drawable subclass so managed code can create it, draw it, and start, stop or query
 * its shimmer animation. Every member forwards to the Java object through the static _members
 * table. That table names the Java class and caches method lookups under "name.signature" keys.
 * The Drawable overrides (Opacity, Draw, SetAlpha, SetColorFilter) use virtual dispatch on the
 * Java side. The shimmer members call this class's own Java methods directly. The parameterless
 * constructor creates a new Java instance, while the handle constructor only attaches a wrapper to
 * an object that already exists.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace AE.Selvelia.Shared.Widget.Shimmer {
	/// <summary>
	/// Binds the existing Java class ae/selvelia/shared/widget/shimmer/ShimmerDrawable.
	/// DoNotGenerateAcw means no Java wrapper is produced for this type, so the Java class must
	/// exist at run time under exactly this name.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/ShimmerDrawable", DoNotGenerateAcw=true)]
	public sealed class ShimmerDrawable : global::Android.Graphics.Drawables.Drawable {
		/// <summary>
		/// JNI class reference for this binding, resolved through _members; it hides the inherited
		/// class_ref so that code in this assembly gets this class rather than the Drawable base.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this binding's own Java class and managed type,
		/// both taken from _members, rather than those of the Drawable base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Attaches a wrapper to a Java object that already exists; transfer says whether this
		/// wrapper takes over the given JNI reference.
		/// </summary>
		internal ShimmerDrawable (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// One static lookup table for the Java class; every member below resolves its JNI method
		/// through it, so the class name here must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/widget/shimmer/ShimmerDrawable", typeof (ShimmerDrawable));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/constructor[@name='ShimmerDrawable' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ShimmerDrawable () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already attached by the time this body runs, the Java object already
			// exists, and construction stops here without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			// Creation happens in three steps: StartCreateInstance allocates the Java object, the
			// handle is stored on this wrapper together with ownership of the local reference, and
			// only then does FinishCreateInstance run the Java no-argument constructor on it. The
			// constructor call needs the handle to be in place first.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='isShimmerStarted' and count(parameter)=0]"
		public unsafe bool IsShimmerStarted {
			[global::Android.Runtime.Register ("isShimmerStarted", "()Z", "")]
			get {
				const string __id = "isShimmerStarted.()Z";
			
				// Calls isShimmerStarted exactly as declared in this Java class, with no arguments
				// and no virtual dispatch.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='getOpacity' and count(parameter)=0]"
		public override unsafe int Opacity {
			[global::Android.Runtime.Register ("getOpacity", "()I", "")]
			get {
				const string __id = "getOpacity.()I";
				try {
					// Opacity, Draw, SetAlpha and SetColorFilter override abstract Drawable
					// members, so each one invokes the Java method through virtual dispatch on the
					// object.
					var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='draw' and count(parameter)=1 and parameter[1][@type='android.graphics.Canvas']]"
		[global::Android.Runtime.Register ("draw", "(Landroid/graphics/Canvas;)V", "")]
		public override unsafe void Draw (global::Android.Graphics.Canvas? canvas)
		{
			const string __id = "draw.(Landroid/graphics/Canvas;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null canvas is passed to Java as a null reference instead of being rejected
				// here.
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : ((global::Java.Lang.Object) canvas).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed canvas wrapper reachable until the Java call returns, so that
				// its handle stays valid for the whole call.
				GC.KeepAlive (canvas);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='maybeStartShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("maybeStartShimmer", "()V", "")]
		public unsafe void MaybeStartShimmer ()
		{
			const string __id = "maybeStartShimmer.()V";
			
			// Nonvirtual call into maybeStartShimmer; any condition on starting the animation is
			// checked on the Java side, not here.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='setAlpha' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("setAlpha", "(I)V", "")]
		public override unsafe void SetAlpha (int alpha)
		{
			const string __id = "setAlpha.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The alpha value is passed unchanged as a Java int; no range check happens on the
				// managed side.
				__args [0] = new JniArgumentValue (alpha);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='setColorFilter' and count(parameter)=1 and parameter[1][@type='android.graphics.ColorFilter']]"
		[global::Android.Runtime.Register ("setColorFilter", "(Landroid/graphics/ColorFilter;)V", "")]
		public override unsafe void SetColorFilter (global::Android.Graphics.ColorFilter? colorFilter)
		{
			const string __id = "setColorFilter.(Landroid/graphics/ColorFilter;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// As in Draw, a null colorFilter becomes a Java null, and the wrapper is kept
				// alive until the call ends.
				__args [0] = new JniArgumentValue ((colorFilter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) colorFilter).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (colorFilter);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='startShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startShimmer", "()V", "")]
		public unsafe void StartShimmer ()
		{
			const string __id = "startShimmer.()V";
			
			// Direct call into startShimmer; IsShimmerStarted reads the resulting state back from
			// the same Java object.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.widget.shimmer']/class[@name='ShimmerDrawable']/method[@name='stopShimmer' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopShimmer", "()V", "")]
		public unsafe void StopShimmer ()
		{
			const string __id = "stopShimmer.()V";
			
			// Direct call into stopShimmer, the counterpart of StartShimmer and MaybeStartShimmer.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
		}

	}
}
#pragma warning restore 1591
