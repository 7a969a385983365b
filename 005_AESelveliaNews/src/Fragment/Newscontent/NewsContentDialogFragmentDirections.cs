/*
 * Managed peer for NewsContentDialogFragmentDirections, whose Companion builds INavDirections for
 * leaving the news content dialog: to a channel by channelId, to a news item by newsId, or to the
 * tags fragment. The outer class exposes only an internal wrapping constructor, and all the
 * navigation builders sit on Companion. Each builder turns its string argument into a Java local
 * reference, calls the Java method, wraps the returned NavDirections, and deletes the string
 * reference in a finally block, so it is freed even when the call throws.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Fragment.Newscontent {
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Types preserved by [Register]")]
	[global::Android.Runtime.Register ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentDirections", DoNotGenerateAcw=true)]
	public sealed class NewsContentDialogFragmentDirections : global::Java.Lang.Object {
		/// <summary>
		/// Class handle for the outer directions type.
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
		/// Wraps an existing Java object; there is no public way to create one.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
		internal NewsContentDialogFragmentDirections (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cache for the outer Java class, which has no methods of its own here.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentDirections", typeof (NewsContentDialogFragmentDirections));

		/// <summary>
		/// Peer for the companion object. Each builder on it is called nonvirtually on the
		/// companion's Java class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Types preserved by [Register]")]
		[global::Android.Runtime.Register ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentDirections$Companion", DoNotGenerateAcw=true)]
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


			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Base types are consumed based on JNI managed type.")]
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register ("goToChannel", "(Ljava/lang/String;)Landroidx/navigation/NavDirections;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe global::AndroidX.Navigation.INavDirections? GoToChannel (string? channelId)
			{
				// A null channelId is sent as a Java null. The result is exposed as the
				// INavDirections interface, or as null if Java returns null.
				const string __id = "goToChannel.(Ljava/lang/String;)Landroidx/navigation/NavDirections;";
				IntPtr native_channelId = JNIEnv.NewString (channelId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_channelId);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					// The interface wrapper takes ownership of the returned local reference.
					return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the channelId string whether or not the call succeeded.
					JNIEnv.DeleteLocalRef (native_channelId);
				}
			}

			[Register ("goToNewsContent", "(Ljava/lang/String;)Landroidx/navigation/NavDirections;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe global::AndroidX.Navigation.INavDirections? GoToNewsContent (string? newsId)
			{
				// Same steps as GoToChannel, with newsId as the only argument.
				const string __id = "goToNewsContent.(Ljava/lang/String;)Landroidx/navigation/NavDirections;";
				IntPtr native_newsId = JNIEnv.NewString (newsId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_newsId);
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the newsId string after the result has been wrapped.
					JNIEnv.DeleteLocalRef (native_newsId);
				}
			}

			[Register ("goToTagsFragment", "()Landroidx/navigation/NavDirections;", "")]
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "Reflection dependent code is handled at JcwGen design time.")]
			public unsafe global::AndroidX.Navigation.INavDirections? GoToTagsFragment ()
			{
				// Takes no argument, so there is no native string to free after the call.
				const string __id = "goToTagsFragment.()Landroidx/navigation/NavDirections;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Navigation.INavDirections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Cache keyed to the Java class NewsContentDialogFragmentDirections$Companion.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/newscontent/NewsContentDialogFragmentDirections$Companion", typeof (Companion));
		}

	}
}
