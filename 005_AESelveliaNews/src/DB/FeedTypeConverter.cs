/*
 * Exposes a Java converter that maps between FeedType constants and int codes. C# calls from and
 * to through JNI on an instance made with the no-argument constructor. The mapping itself lives on
 * the Java side, and the concrete numbers are not visible here. A nested WhenMappings class is
 * bound as a plain Java object with no callable members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB {

	[global::Android.Runtime.Register ("ae/selvelia/news/db/FeedTypeConverter", DoNotGenerateAcw=true)]
	public sealed class FeedTypeConverter : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/FeedTypeConverter", typeof (FeedTypeConverter));

		internal static new IntPtr class_ref {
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

		internal FeedTypeConverter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe FeedTypeConverter ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Creation is skipped when a Java object is already bound to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object with its ()V constructor, binds the new local reference
				// to this wrapper, then finishes the pairing; null stands for the empty argument
				// list.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("from", "(I)Lae/selvelia/news/db/FeedType;", "")]
		public unsafe global::AE.Selvelia.News.DB.FeedType From (int type)
		{
			const string __id = "from.(I)Lae/selvelia/news/db/FeedType;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (type);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The returned enum reference is handed to GetObject, which takes it over instead
				// of it being deleted here.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.FeedType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("to", "(Lae/selvelia/news/db/FeedType;)I", "")]
		public unsafe int To (global::AE.Selvelia.News.DB.FeedType type)
		{
			const string __id = "to.(Lae/selvelia/news/db/FeedType;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null type is sent as a null Java reference; the KeepAlive below holds the
				// managed wrapper alive until the call ends.
				__args [0] = new JniArgumentValue ((type == null) ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, __args);
				// The int comes straight back from the JNI call with no conversion.
				return __rm;
			} finally {
				GC.KeepAlive (type);
			}
		}

		[global::Android.Runtime.Register ("ae/selvelia/news/db/FeedTypeConverter$WhenMappings", DoNotGenerateAcw=true)]
		public sealed class WhenMappings : global::Java.Lang.Object {

			/// <summary>
			/// WhenMappings has its own peer table for the nested Java class, whose JNI name joins
			/// the outer and inner class names with $.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/FeedTypeConverter$WhenMappings", typeof (WhenMappings));

			internal static new IntPtr class_ref {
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
			/// No public constructor is bound, so outside code can only obtain a WhenMappings that
			/// wraps an existing Java object.
			/// </summary>
			internal WhenMappings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}
	}
}
