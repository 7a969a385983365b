/*
 * Wraps a Java-side news API object so managed code can create it and call its Kotlin suspend
 * functions through JNI. Each call converts managed strings to JNI local references, packs them
 * with the int paging values and the continuation into a stack-allocated argument array, invokes
 * the Java method by its exact signature, then frees the strings. Each fetch and markAsRead
 * returns an untyped Java.Lang.Object, so the caller must interpret the result or the Kotlin
 * suspension marker. The constructor needs a NetworkClient and a UserApiService wrapper, passed on
 * to the Java constructor.
 */
using System;

#pragma warning disable CS1591, CS0108, CS0672, CS0114

#pragma warning disable CA1060, CA1416, CA1418

namespace AE.Selvelia.News.Data.Api {
	/// <summary>
	/// Binds this type to the named Java class, which already exists on the Java side, so no Java
	/// wrapper class is produced for it.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/data/api/NewsApiService", DoNotGenerateAcw=true)]
	public sealed class NewsApiService : global::Java.Lang.Object {
		/// <summary>
		/// Shared per-type cache of the JNI class reference and of method IDs looked up by name and
		/// signature; every member below goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("ae/selvelia/news/data/api/NewsApiService", typeof (NewsApiService));
		/// <summary>
		/// Raw JNI class handle, for code that needs the jclass directly.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base class the same cached members so its lookups resolve against this Java
		/// class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class compares the runtime type against this threshold to choose how calls are
		/// dispatched; since the class is sealed, both are always this type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
		/// reference or leaves it to the caller.
		/// </summary>
		internal NewsApiService (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", "")]
		public unsafe NewsApiService (global::AE.Selvelia.News.Data.Api.Service.NetworkClient? networkClient, global::AE.Selvelia.News.Data.Api.UserApiService? userApi) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// A handle already set means this wrapper is being attached to a Java object that
			// exists, so no second Java instance is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Arguments must match the signature order: NetworkClient first, then
				// UserApiService.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// A null client is passed as a zero handle, which Java receives as null; no
				// managed check rejects it.
				__args [0] = new global::Java.Interop.JniArgumentValue (networkClient == null ? IntPtr.Zero : ((global::Java.Lang.Object) networkClient).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (userApi == null ? IntPtr.Zero : ((global::Java.Lang.Object) userApi).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", ((object) this).GetType (), __args);
				// The handle is set before FinishCreateInstance, which receives this wrapper;
				// TransferLocalRef makes the wrapper own the returned reference.
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", this, __args);
			} finally {
				// Keeps both argument wrappers reachable until the Java constructor has returned,
				// so their handles are not released mid-call.
				global::System.GC.KeepAlive (networkClient);
				global::System.GC.KeepAlive (userApi);
			}
		}

#pragma warning disable CA1416

		/// <summary>
		/// Kotlin suspend function exposed with its continuation as the last parameter; the
		/// returned object is either the result or the coroutine suspension marker, resumed later
		/// through _completion.
		/// </summary>
		[global::Android.Runtime.Register ("fetchFeed", "(Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchFeed (string userId, string? filterId, int page, int count, string? searchString, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Each string becomes a JNI local reference; a null filterId or searchString becomes a
			// zero handle, i.e. Java null.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_filterId = global::Android.Runtime.JNIEnv.NewString (filterId);
			IntPtr native_searchString = global::Android.Runtime.JNIEnv.NewString (searchString);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [6];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_userId);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_filterId);
				// page and count go through as Java ints unchanged; no range check happens on this
				// side.
				__args [2] = new global::Java.Interop.JniArgumentValue (page);
				__args [3] = new global::Java.Interop.JniArgumentValue (count);
				__args [4] = new global::Java.Interop.JniArgumentValue (native_searchString);
				__args [5] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Non-virtual invocation calls exactly this class's fetchFeed, which is enough
				// because the class is sealed.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fetchFeed.(Ljava/lang/String;Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				// Wraps the returned local reference and takes ownership of it; a null Java result
				// yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees the string local references even when the call throws, so repeated calls
				// do not fill the JNI local reference table.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_filterId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_searchString);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

#pragma warning disable CA1416

		/// <summary>
		/// Same suspend calling pattern as FetchFeed, keyed by a single channel id with no user or
		/// search argument.
		/// </summary>
		[global::Android.Runtime.Register ("fetchForChannel", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchForChannel (string? channelId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// A null channelId reaches Java as null.
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_channelId);
				__args [1] = new global::Java.Interop.JniArgumentValue (page);
				__args [2] = new global::Java.Interop.JniArgumentValue (count);
				__args [3] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fetchForChannel.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

#pragma warning disable CA1416

		/// <summary>
		/// Same pattern as FetchForChannel, but calls fetchForTopic with a topic id.
		/// </summary>
		[global::Android.Runtime.Register ("fetchForTopic", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchForTopic (string? topicId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			IntPtr native_topicId = global::Android.Runtime.JNIEnv.NewString (topicId);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_topicId);
				__args [1] = new global::Java.Interop.JniArgumentValue (page);
				__args [2] = new global::Java.Interop.JniArgumentValue (count);
				__args [3] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fetchForTopic.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_topicId);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

#pragma warning disable CA1416

		/// <summary>
		/// Mirrors FetchFeed without the filter argument: userId, then page, count and an optional
		/// search string.
		/// </summary>
		[global::Android.Runtime.Register ("fetchRecommendedMedia", "(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchRecommendedMedia (string userId, int page, int count, string? searchString, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			// Both strings are created before the try block, so a failure here would skip the
			// finally that frees them.
			IntPtr native_searchString = global::Android.Runtime.JNIEnv.NewString (searchString);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_userId);
				__args [1] = new global::Java.Interop.JniArgumentValue (page);
				__args [2] = new global::Java.Interop.JniArgumentValue (count);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_searchString);
				__args [4] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fetchRecommendedMedia.(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_searchString);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

#pragma warning disable CA1416

		/// <summary>
		/// Same argument layout as FetchRecommendedMedia, routed to fetchRecommendedTopics.
		/// </summary>
		[global::Android.Runtime.Register ("fetchRecommendedTopics", "(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchRecommendedTopics (string userId, int page, int count, string? searchString, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_searchString = global::Android.Runtime.JNIEnv.NewString (searchString);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_userId);
				__args [1] = new global::Java.Interop.JniArgumentValue (page);
				__args [2] = new global::Java.Interop.JniArgumentValue (count);
				__args [3] = new global::Java.Interop.JniArgumentValue (native_searchString);
				__args [4] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("fetchRecommendedTopics.(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_searchString);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

#pragma warning disable CA1416

		/// <summary>
		/// Single-argument suspend call; the result object is whatever the Java method or the
		/// suspension marker returns.
		/// </summary>
		[global::Android.Runtime.Register ("markAsRead", "(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? MarkAsRead (string newsId, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// newsId is declared non-nullable but nothing checks it, so a null still reaches Java
			// as null.
			IntPtr native_newsId = global::Android.Runtime.JNIEnv.NewString (newsId);
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_newsId);
				__args [1] = new global::Java.Interop.JniArgumentValue (_completion == null ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("markAsRead.(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_newsId);
				global::System.GC.KeepAlive (_completion);
			}
		}
#pragma warning restore CA1416

	}
}
