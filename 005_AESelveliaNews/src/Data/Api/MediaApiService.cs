/*
 * Wraps a Java media and topic service as a sealed peer and forwards each method over JNI to the
 * Java method named in its key string. Construction needs a network client and a user API peer.
 * User-ID lookups and the subscribe and unsubscribe calls take a Kotlin IContinuation and return
 * an Object that is either the result or a suspension marker. GetMedia, GetTopics, GetMediaDetails
 * and GetTopicDetails instead run synchronously and return typed response peers. Each method that
 * creates JNI local references deletes them in a finally block.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']"
	[Register ("ae/selvelia/news/data/api/MediaApiService", DoNotGenerateAcw=true)]
	public sealed class MediaApiService : Java.Lang.Object {

		/// <summary>
		/// One JniPeerMembers per class binds this type to its JNI class name, and every method key
		/// below is resolved through it as the name, a dot, then the JNI signature.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/MediaApiService", typeof (MediaApiService));

		internal static IntPtr class_ref {
			// Returns the JNI class handle held by _members, which ThresholdClass exposes as well.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report to the Java.Lang.Object base the Java class and
		/// managed type this peer was registered for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object, and the transfer flag decides whether this peer takes
		/// over javaReference or leaves it with the caller.
		/// </summary>
		internal MediaApiService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/constructor[@name='MediaApiService' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.data.api.service.NetworkClient'] and parameter[2][@type='ae.selvelia.news.data.api.UserApiService']]"
		[Register (".ctor", "(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", "")]
		public unsafe MediaApiService (AE.Selvelia.News.Data.Api.Service.NetworkClient networkClient, AE.Selvelia.News.Data.Api.UserApiService userApi) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is still zero after the base constructor unless a Java object is already
			// attached to this peer, and then no new Java instance is built.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null wrapper becomes a Java null here instead of throwing.
				__args [0] = new JniArgumentValue ((networkClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) networkClient).Handle);
				__args [1] = new JniArgumentValue ((userApi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userApi).Handle);
				// The peer must own the new handle through SetHandle before FinishCreateInstance
				// completes construction with the same signature and arguments.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", this, __args);
			} finally {
				// Keeps both wrappers reachable so their Java references stay valid until
				// construction ends, including when it throws.
				global::System.GC.KeepAlive (networkClient);
				global::System.GC.KeepAlive (userApi);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getFavouriteAll' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[Register ("getFavouriteAll", "(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? GetFavouriteAll (string? userId, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Unlike the other favourite lookups, GetFavouriteAll takes only a user ID and no page
			// or count.
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// If the Java side suspends, the returned Object is the marker and the value is
				// later handed to _completion instead.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFavouriteAll.(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getFavouriteMedia' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("getFavouriteMedia", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? GetFavouriteMedia (string? userId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Arguments go in the order user ID, page, count, continuation, the same layout as
			// GetFavouriteTopic and the two recommendation calls.
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				// Nothing here bounds page or count, so zero or negative values reach the Java
				// method unchanged.
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// The key must match the Java method name and descriptor exactly, or the lookup
				// fails when this method runs.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFavouriteMedia.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getFavouriteTopic' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("getFavouriteTopic", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? GetFavouriteTopic (string? userId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// The Java string is created before the try so that the finally block can always
			// delete it.
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// The result comes back as a plain Java.Lang.Object, and callers must cast it
				// themselves once it is not the suspension marker.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFavouriteTopic.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getMedia' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getMedia", "(IILjava/lang/String;)Lae/selvelia/news/data/api/response/MediaListResponse;", "")]
		public unsafe global::AE.Selvelia.News.Data.Api.Response.MediaListResponse? GetMedia (int page, int count, string? searchString)
		{
			// No continuation is passed, so this call returns only when the Java method does.
			IntPtr native_searchString = JNIEnv.NewString (searchString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Here page and count come first and the search string last, the reverse of the
				// user-ID methods, and reordering __args would break the match with the signature.
				__args [0] = new JniArgumentValue (page);
				__args [1] = new JniArgumentValue (count);
				__args [2] = new JniArgumentValue (native_searchString);
				// The non-virtual call runs the Java method of this exact class.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMedia.(IILjava/lang/String;)Lae/selvelia/news/data/api/response/MediaListResponse;", this, __args);
				// The MediaListResponse peer takes ownership of the local reference, and a null
				// Java result yields null.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.Response.MediaListResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_searchString);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getMediaDetails' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("getMediaDetails", "(Ljava/util/List;)Lae/selvelia/news/data/api/response/MediaListResponse;", "")]
		public unsafe global::AE.Selvelia.News.Data.Api.Response.MediaListResponse? GetMediaDetails (global::System.Collections.Generic.IList<string>? ids)
		{
			// The managed list of IDs becomes a local reference to a Java List, matching the
			// java.util.List parameter.
			IntPtr native_ids = JavaList<string>.ToLocalJniHandle (ids);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ids);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getMediaDetails.(Ljava/util/List;)Lae/selvelia/news/data/api/response/MediaListResponse;", this, __args);
				// Shares the MediaListResponse return type with GetMedia, and the new peer owns
				// the returned local reference.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.Response.MediaListResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ids);
				// The list handle is deleted first, and ids is then kept reachable up to this
				// point so it cannot be collected during the call.
				global::System.GC.KeepAlive (ids);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getRecommendedMedia' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("getRecommendedMedia", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? GetRecommendedMedia (string? userId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Uses the same four-argument pattern as the favourite lookups, and only the Java
			// method key differs.
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Non-virtual call through _members, and the Object it returns is either the
				// result or the suspension marker.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRecommendedMedia.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getRecommendedTopics' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("getRecommendedTopics", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? GetRecommendedTopics (string? userId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// userId becomes a Java string local reference, and the finally block deletes it after
			// the call.
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// The key carries the full descriptor, including the Continuation parameter and
				// the Object return, which is how a Kotlin suspend function appears over JNI.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getRecommendedTopics.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getTopicDetails' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("getTopicDetails", "(Ljava/util/List;)Lae/selvelia/news/data/api/response/TopicListResponse;", "")]
		public unsafe global::AE.Selvelia.News.Data.Api.Response.TopicListResponse? GetTopicDetails (global::System.Collections.Generic.IList<string>? ids)
		{
			// Works like GetMediaDetails but returns a TopicListResponse peer.
			IntPtr native_ids = JavaList<string>.ToLocalJniHandle (ids);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_ids);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTopicDetails.(Ljava/util/List;)Lae/selvelia/news/data/api/response/TopicListResponse;", this, __args);
				// GetObject now owns the returned local reference, so it is not deleted here.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.Response.TopicListResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_ids);
				// Keeps ids alive until after its Java list handle has been deleted.
				global::System.GC.KeepAlive (ids);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='getTopics' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.lang.String']]"
		[Register ("getTopics", "(IILjava/lang/String;)Lae/selvelia/news/data/api/response/TopicListResponse;", "")]
		public unsafe global::AE.Selvelia.News.Data.Api.Response.TopicListResponse? GetTopics (int page, int count, string? searchString)
		{
			// Synchronous topic lookup with the same page, count and search layout as GetMedia.
			IntPtr native_searchString = JNIEnv.NewString (searchString);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (page);
				__args [1] = new JniArgumentValue (count);
				__args [2] = new JniArgumentValue (native_searchString);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getTopics.(IILjava/lang/String;)Lae/selvelia/news/data/api/response/TopicListResponse;", this, __args);
				// Returns a TopicListResponse peer that owns the Java result, or null if Java
				// returned null.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.Data.Api.Response.TopicListResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_searchString);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='subscribeMedia' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.coroutines.Continuation']]"
		[Register ("subscribeMedia", "(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? SubscribeMedia (string? userId, string? mediaId, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Both IDs become Java strings, and each is deleted in the finally block.
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_mediaId = JNIEnv.NewString (mediaId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_mediaId);
				__args [2] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Sends the user ID, the media ID and the continuation in signature order, and
				// swapping the two IDs would go unnoticed since both are strings.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("subscribeMedia.(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_mediaId);
				// The ID strings need no KeepAlive because the Java strings made from them live
				// until the DeleteLocalRef calls above.
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='subscribeTopic' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.coroutines.Continuation']]"
		[Register ("subscribeTopic", "(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? SubscribeTopic (string? userId, string? topicId, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Same shape as SubscribeMedia, with a topic ID in place of the media ID.
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_topicId = JNIEnv.NewString (topicId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_topicId);
				__args [2] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Returns the result or the suspension marker, and in the second case the call
				// resumes later through _completion.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("subscribeTopic.(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_topicId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='unsubscribeMedia' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.coroutines.Continuation']]"
		[Register ("unsubscribeMedia", "(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? UnsubscribeMedia (string? userId, string? mediaId, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Counterpart of SubscribeMedia, taking the same arguments in the same order.
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_mediaId = JNIEnv.NewString (mediaId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_mediaId);
				__args [2] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("unsubscribeMedia.(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_mediaId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='MediaApiService']/method[@name='unsubscribeTopic' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='kotlin.coroutines.Continuation']]"
		[Register ("unsubscribeTopic", "(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? UnsubscribeTopic (string? userId, string? topicId, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// Counterpart of SubscribeTopic, taking the same user ID, topic ID and continuation.
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_topicId = JNIEnv.NewString (topicId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_topicId);
				__args [2] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("unsubscribeTopic.(Ljava/lang/String;Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both local references are freed even when the Java call throws, so repeated
				// calls do not pile up entries in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_topicId);
				global::System.GC.KeepAlive (_completion);
			}
		}
	}
}
