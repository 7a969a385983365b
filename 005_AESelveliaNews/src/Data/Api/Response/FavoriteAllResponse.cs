/*
 * Wraps a Java class through JNI so that managed code can build an instance from two lists, topics
 * and media, read those lists back, and ask Java for a copy built from new lists. A static
 * peer-members table, keyed by the Java class name, resolves each constructor and method call by
 * its JNI signature string. Before each call, managed lists become local JNI references, and a
 * finally block frees them afterwards. Returned references are handed to managed wrappers, which
 * take over the local reference. The nested Companion type can only wrap an existing Java handle
 * and declares no calls of its own.
 */
using Android.Runtime;
using Java.Interop;
using System;
using Object = Java.Lang.Object;

namespace AE.Selvelia.News.Data.Api.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']"
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/response/FavoriteAllResponse", DoNotGenerateAcw=true)]
	public sealed class FavoriteAllResponse : global::Java.Lang.Object
	{
		/// <summary>
		/// Holds the Java class name and the matching managed type. Every constructor, getter and
		/// method below dispatches through this table, so the class path string must agree with the
		/// Register attribute on the class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/news/data/api/response/FavoriteAllResponse", typeof (global::AE.Selvelia.News.Data.Api.Response.FavoriteAllResponse));

		/// <summary>
		/// Returns the raw JNI class handle that the shared table resolved for this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The base Object uses this override to find the peer table for this type instead of
		/// looking it up again.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base Object which Java class and managed type
		/// this binding stands for when it decides how to dispatch calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists; transfer says whether
		/// this wrapper takes ownership of the given reference.
		/// </summary>
		internal FavoriteAllResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']/constructor[@name='FavoriteAllResponse' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;ae.selvelia.news.data.api.response.TopicItemResponse&gt;'] and parameter[2][@type='java.util.List&lt;ae.selvelia.news.data.api.response.MediaResponse&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;Ljava/util/List;)V", "")]
		public unsafe FavoriteAllResponse (global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>? topics, global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>? media) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle at this point means a Java peer is already attached, so returning
			// here avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each managed list becomes a local Java list reference that this constructor owns
			// until the finally block deletes it.
			IntPtr native_topics = global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>.ToLocalJniHandle (topics);
			IntPtr native_media = global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>.ToLocalJniHandle (media);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_topics);
				__args [1] = new JniArgumentValue (native_media);
				// The signature picks the two-list Java constructor. SetHandle must run before
				// FinishCreateInstance so that the wrapper owns the new reference by the time
				// construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;Ljava/util/List;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;Ljava/util/List;)V", this, __args);
			} finally {
				// Deleting both local references even when construction throws keeps JNI local
				// reference slots from leaking.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_topics);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_media);
				// Keeps the managed lists reachable until the native call has finished using the
				// handles derived from them.
				global::System.GC.KeepAlive (topics);
				global::System.GC.KeepAlive (media);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']/method[@name='getMedia' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>? Media {
			[global::Android.Runtime.Register ("getMedia", "()Ljava/util/List;", "")]
			get {
				const string __id = "getMedia.()Ljava/util/List;";
				// Calls the Java getter nonvirtually, then wraps the returned list in a managed
				// IList that takes over the local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']/method[@name='getTopics' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>? Topics {
			[global::Android.Runtime.Register ("getTopics", "()Ljava/util/List;", "")]
			get {
				const string __id = "getTopics.()Ljava/util/List;";
				// Same pattern as Media, but for the list of topic items.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>? Component1 ()
		{
			// Returns a list of topic items through the same nonvirtual call and list wrapping as
			// the Topics getter.
			const string __id = "component1.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>? Component2 ()
		{
			// Returns a list of media items through the same nonvirtual call and list wrapping as
			// the Media getter.
			const string __id = "component2.()Ljava/util/List;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;ae.selvelia.news.data.api.response.TopicItemResponse&gt;'] and parameter[2][@type='java.util.List&lt;ae.selvelia.news.data.api.response.MediaResponse&gt;']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/util/List;Ljava/util/List;)Lae/selvelia/news/data/api/response/FavoriteAllResponse;", "")]
		public unsafe global::AE.Selvelia.News.Data.Api.Response.FavoriteAllResponse? Copy (global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>? topics, global::System.Collections.Generic.IList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>? media)
		{
			// Converts the arguments the same way the constructor does, and the finally block
			// below releases them.
			IntPtr native_topics = global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.TopicItemResponse>.ToLocalJniHandle (topics);
			IntPtr native_media = global::Android.Runtime.JavaList<global::AE.Selvelia.News.Data.Api.Response.MediaResponse>.ToLocalJniHandle (media);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_topics);
				__args [1] = new JniArgumentValue (native_media);
				const string __id = "copy.(Ljava/util/List;Ljava/util/List;)Lae/selvelia/news/data/api/response/FavoriteAllResponse;";
				// The Java copy method receives both new lists and returns a FavoriteAllResponse
				// object.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// Wraps the returned handle as a managed FavoriteAllResponse, taking over the
				// local reference the call produced.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.Response.FavoriteAllResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases both argument references whether or not the call succeeded.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_topics);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_media);
				global::System.GC.KeepAlive (topics);
				global::System.GC.KeepAlive (media);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.data.api.response']/class[@name='FavoriteAllResponse.Companion']"
		[Register ("ae/selvelia/news/data/api/response/FavoriteAllResponse$Companion", DoNotGenerateAcw=true)]
		public sealed class Companion : global::Java.Lang.Object
		{
			/// <summary>
			/// Has its own peer table keyed by the nested Java class name, written with a dollar
			/// sign between the outer and inner class names.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/response/FavoriteAllResponse$Companion", typeof (Companion));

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
			/// This is the only constructor, so a Companion can come only from wrapping a Java
			/// handle that already exists.
			/// </summary>
			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
