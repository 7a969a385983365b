/*
 * Wraps a Java decoder type, the companion object that hands out and combines decoders, and
 * encoder classes that expose only their identity to C#. Decoder is generic in Java but appears
 * here as one non-generic type, so the checks that combined decoders fit together rest on the Java
 * code. The companion getters each fetch a decoder through a Java call, while ListOf, Nullable and
 * Succeed build a new decoder from an existing decoder or from a value. Every method follows one
 * path: marshal the arguments, make a non-virtual Java call through the class's peer-member table,
 * and wrap the returned reference as a managed object.
 */
using Android.Runtime;
using System;
using Java.Interop;
using AE.Selvelia.Shared.Data;
namespace AE.Selvelia.Shared.Data {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/Decoder", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.String[]{"T"})]
	public abstract partial class Decoder : global::Java.Lang.Object {
		static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		protected Decoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Peer-member table for the abstract decoder; the methods shown here call through the
		// Companion's table, not this one.
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/Decoder", typeof (Decoder));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder']/constructor[@name='Decoder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Decoder ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached, as when Java built the object before its
			// managed wrapper existed, no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			// The Java object is created for the runtime type, the handle is linked, and only then
			// is construction finished; keeping this order links the wrapper before the Java
			// constructor completes.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']"
		[global::Android.Runtime.Register ("ae/selvelia/shared/data/Decoder$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {
			static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Internal, so the only way to get a Companion is to wrap an existing Java handle; no
			/// managed constructor creates one.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Companion has its own Java class name, separate from Decoder, so its method lookups
			/// resolve against the companion class.
			/// </summary>
			static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/Decoder$Companion", typeof (Decoder.Companion));

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='getBool' and count(parameter)=0]"
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Bool {
				[Register ("getBool", "()Lae/selvelia/shared/data/Decoder;", "")]
				get  {
					// Each getter makes a non-virtual Java call on this companion and wraps the
					// result as a Decoder; GetObject takes over the local reference, and a null
					// Java result gives null.
					const string __id = "getBool.()Lae/selvelia/shared/data/Decoder;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='getFloat' and count(parameter)=0]"
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Float {
				[Register ("getFloat", "()Lae/selvelia/shared/data/Decoder;", "")]
				get  {
					// Same marshalling as Bool; the decoder returned is whatever getFloat yields
					// in Java.
					const string __id = "getFloat.()Lae/selvelia/shared/data/Decoder;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='getInt' and count(parameter)=0]"
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Int {
				[Register ("getInt", "()Lae/selvelia/shared/data/Decoder;", "")]
				get  {
					// Same pattern as the other getters, calling getInt.
					const string __id = "getInt.()Lae/selvelia/shared/data/Decoder;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='getStr' and count(parameter)=0]"
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Str {
				[Register ("getStr", "()Lae/selvelia/shared/data/Decoder;", "")]
				get  {
					// Same pattern, calling getStr.
					const string __id = "getStr.()Lae/selvelia/shared/data/Decoder;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='getValue' and count(parameter)=0]"
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Value {
				[Register ("getValue", "()Lae/selvelia/shared/data/Decoder;", "")]
				get  {
					// Same pattern, calling getValue; nothing on the managed side checks what kind
					// of decoder comes back.
					const string __id = "getValue.()Lae/selvelia/shared/data/Decoder;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='listOf' and count(parameter)=1 and parameter[1][@type='ae.selvelia.shared.data.Decoder&lt;T&gt;']]"
			[Register ("listOf", "(Lae/selvelia/shared/data/Decoder;)Lae/selvelia/shared/data/Decoder;", "")]
			[global::Java.Interop.JavaTypeParameters (new global::System.String[]{"T"})]
			public unsafe global::AE.Selvelia.Shared.Data.Decoder ListOf (global::AE.Selvelia.Shared.Data.Decoder decoder)
			{
				// Builds a new decoder in Java from an element decoder; the argument goes over as
				// its existing handle, so no local reference is created here and none is deleted
				// afterwards.
				const string __id = "listOf.(Lae/selvelia/shared/data/Decoder;)Lae/selvelia/shared/data/Decoder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null decoder is sent as a null Java reference; whether that is accepted is
					// left to the Java method.
					__args [0] = new JniArgumentValue (decoder == null ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the argument's wrapper reachable until the call returns, so the handle
					// read above cannot be released while Java is still using it.
					GC.KeepAlive (decoder);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='nullable' and count(parameter)=1 and parameter[1][@type='ae.selvelia.shared.data.Decoder&lt;T&gt;']]"
			[Register ("nullable", "(Lae/selvelia/shared/data/Decoder;)Lae/selvelia/shared/data/Decoder;", "")]
			[global::Java.Interop.JavaTypeParameters (new global::System.String[]{"T"})]
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Nullable (global::AE.Selvelia.Shared.Data.Decoder decoder)
			{
				// Marshalled exactly like ListOf; only the Java method that is called differs.
				const string __id = "nullable.(Lae/selvelia/shared/data/Decoder;)Lae/selvelia/shared/data/Decoder;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (decoder == null ? IntPtr.Zero : ((global::Java.Lang.Object) decoder).Handle);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (decoder);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion']/method[@name='succeed' and count(parameter)=1 and parameter[1][@type='T']]"
			[Register ("succeed", "(Ljava/lang/Object;)Lae/selvelia/shared/data/Decoder;", "")]
			[global::Java.Interop.JavaTypeParameters (new global::System.String[]{"T"})]
			public unsafe global::AE.Selvelia.Shared.Data.Decoder Succeed (global::Java.Lang.Object value)
			{
				const string __id = "succeed.(Ljava/lang/Object;)Lae/selvelia/shared/data/Decoder;";
				// Unlike ListOf, the value is a general Java object turned into a new local
				// reference, so it must be deleted in finally after the call, even when the call
				// throws.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// The value is handed to Java, and the decoder that comes back is wrapped like
					// every other companion result.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.Shared.Data.Decoder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
					GC.KeepAlive (value);
				}
			}
			// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Decoder.Companion.WhenMappings']"
			[global::Android.Runtime.Register ("ae/selvelia/shared/data/Decoder$Companion$WhenMappings", DoNotGenerateAcw=true)]
			public sealed partial class WhenMappings : global::Java.Lang.Object {
				static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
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
				/// Internal constructor with no callable members; C# code can only refer to this
				/// class or wrap an existing instance of it.
				/// </summary>
				internal WhenMappings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}

				/// <summary>
				/// The registration ties the nested Java class name to this wrapper, so a Java
				/// object of that class is recognised when it is wrapped.
				/// </summary>
				static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/Decoder$Companion$WhenMappings", typeof (Decoder.Companion.WhenMappings));
			}
		}

	}

	/// <summary>
	/// Concrete subclass the runtime can instantiate when a Java object of abstract Decoder, such
	/// as one returned by the companion methods, has to be wrapped in C#.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/Decoder", DoNotGenerateAcw=true)]
	internal class DecoderInvoker : Decoder {

		public DecoderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Its own member table keyed to the invoker type, while the Java class stays the same as
		/// Decoder's.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/Decoder", typeof (DecoderInvoker));

	}
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Encoder']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/Encoder", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.String[]{"T"})]
	public sealed partial class Encoder : global::Java.Lang.Object {
		static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		// Sealed with an internal constructor, so C# code can hold encoders only as wrappers
		// around existing Java objects, and no encoding operations are exposed here.
		internal Encoder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// The JavaTypeParameters attribute above records the Java generic parameter; this wrapper
		// erases it.
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/Encoder", typeof (Encoder));

		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='Encoder.Companion']"
		[global::Android.Runtime.Register ("ae/selvelia/shared/data/Encoder$Companion", DoNotGenerateAcw=true)]
		public sealed partial class Companion : global::Java.Lang.Object {
			static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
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
			/// Like Encoder itself, this companion binds no methods, only its class identity and
			/// the ability to wrap an existing handle.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/Encoder$Companion", typeof (Encoder.Companion));
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.shared.data']/class[@name='EncoderKt']"
	[global::Android.Runtime.Register ("ae/selvelia/shared/data/EncoderKt", DoNotGenerateAcw=true)]
	public sealed partial class EncoderKt : global::Java.Lang.Object {
		static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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
		/// No members are exposed; the registration maps the Java class name to this type so
		/// instances can be recognised and wrapped.
		/// </summary>
		internal EncoderKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/data/EncoderKt", typeof (EncoderKt));
	}

}
