/*
 * Managed peer for NewsContentDialogFragmentArgs, a navigation arguments object that carries one
 * nullable string, newsId. An instance can be built directly from a newsId, rebuilt from a Bundle
 * through the static FromBundle or through the Companion's FromBundle, and written back with
 * ToBundle; Copy asks Java for another instance with a given newsId. Strings go to Java as local
 * references made by JNIEnv.NewString and deleted in finally blocks, and come back through
 * JNIEnv.GetString, which takes ownership of the returned reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Fragment.Newscontent {
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Types preserved by [Register]")]
	[global::Android.Runtime.Register ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs", DoNotGenerateAcw=true)]
	public sealed class NewsContentDialogFragmentArgs : global::Java.Lang.Object, global::AndroidX.Navigation.INavArgs {
		/// <summary>
		/// Java class handle for the args type, taken from the shared _members table.
		/// </summary>
		internal new static IntPtr class_ref {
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
		/// Wraps an args object already created on the Java side, such as one returned by
		/// FromBundle or Copy.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
		internal NewsContentDialogFragmentArgs (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe NewsContentDialogFragmentArgs (string? newsId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the Java object already exists.
			if (Handle != IntPtr.Zero)
				return;

			// Creates a Java string local reference; a null newsId becomes a Java null.
			IntPtr native_newsId = JNIEnv.NewString (newsId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_newsId);
				// The native string stays valid until the finally block, which covers both the
				// Java constructor and FinishCreateInstance.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deleting the local reference here keeps repeated construction from using up
				// local reference slots. A Java object that stores the string keeps it reachable
				// on its own.
				JNIEnv.DeleteLocalRef (native_newsId);
			}
		}

		/// <summary>
		/// Each read calls Java getNewsId; the returned string is converted and its local reference
		/// freed, and a Java null becomes null.
		/// </summary>
		public unsafe string?  NewsId {
			[Register ("getNewsId", "()Ljava/lang/String;", "")]
			get {
			        const string __id = "getNewsId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		///  <para>Returns the first element </para>
		/// </summary>
		[Register ("component1", "()Ljava/lang/String;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe string? Component1 ()
		{
			// Same string conversion and ownership transfer as NewsId, but read through Java
			// component1.
			const string __id = "component1.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		///  <para>Copy the Entity object </para>
		/// </summary>
		[Register ("copy", "(Ljava/lang/String;)Lae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe global::AE.Selvelia.News.Fragment.Newscontent.NewsContentDialogFragmentArgs Copy (string? newsId)
		{
			// newsId is sent as a fresh Java string, which is released only after the returned
			// object has been wrapped.
			const string __id = "copy.(Ljava/lang/String;)Lae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs;";
			IntPtr native_newsId = JNIEnv.NewString (newsId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_newsId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// GetObject runs before the finally block, so the result is wrapped before the
				// argument string is deleted.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.Newscontent.NewsContentDialogFragmentArgs> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_newsId);
			}
		}

		/// <summary>
		///  <para>Static method used by the child destination to extract it's arguments from the bundle. </para>
		/// </summary>
		[Register ("fromBundle", "(Landroid/os/Bundle;)Lae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public static unsafe global::AE.Selvelia.News.Fragment.Newscontent.NewsContentDialogFragmentArgs? FromBundle (global::Android.OS.Bundle? bundle)
		{
			// Static call on the Java class, with no instance needed. A null bundle is passed as a
			// Java null, and the Java side decides what that yields.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((bundle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
				// The full name.signature string is the key for the static method ID in _members.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fromBundle.(Landroid/os/Bundle;)Lae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs;", __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.Newscontent.NewsContentDialogFragmentArgs> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the bundle wrapper alive until Java has read it.
				global::System.GC.KeepAlive (bundle);
			}
		}

		/// <summary>
		///  <para>Reconstructs the bundle </para>
		/// </summary>
		[Register ("toBundle", "()Landroid/os/Bundle;", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
		public unsafe global::Android.OS.Bundle? ToBundle ()
		{
			// Asks Java to build a Bundle from this object; the wrapper owns the returned
			// reference, and a Java null gives null.
			const string __id = "toBundle.()Landroid/os/Bundle;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cache for the args class; the nested Companion has its own.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs", typeof (NewsContentDialogFragmentArgs));

		/// <summary>
		/// Peer for the Kotlin companion object of the args class. Here FromBundle is an instance
		/// method on that companion, whereas the outer FromBundle is static.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Types preserved by [Register]")]
		[global::Android.Runtime.Register ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object {
			internal new static IntPtr class_ref {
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
			/// The only constructor, so a Companion exists on the managed side only when Java hands
			/// one back.
			/// </summary>
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("fromBundle", "(Landroid/os/Bundle;)Lae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe global::AE.Selvelia.News.Fragment.Newscontent.NewsContentDialogFragmentArgs? FromBundle (global::Android.OS.Bundle? bundle)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((bundle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bundle).Handle);
					// Nonvirtual instance call on the companion's Java class; apart from that it
					// follows the same steps as the outer static FromBundle.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fromBundle.(Landroid/os/Bundle;)Lae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs;", this, __args);
					return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Fragment.Newscontent.NewsContentDialogFragmentArgs> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The bundle is kept reachable until the call returns.
					global::System.GC.KeepAlive (bundle);
				}
			}

			/// <summary>
			/// Cache keyed to the Java class NewsContentDialogFragmentArgs$Companion.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentArgs$Companion", typeof (Companion));
		}

	}
}
