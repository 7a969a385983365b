/*
 * Exposes a Java-side repository object to C# by forwarding its constructor, property and method
 * calls over JNI to the Java class ae/selvelia/news/repo/ChannelRepository. Each call follows the
 * same path: string and list arguments become JNI local references, all arguments go into a
 * stack-allocated JniArgumentValue array, the Java method is found by its name-plus-signature id
 * through the shared static _members table and invoked non-virtually, and the returned reference
 * is wrapped as a managed peer. Local references made for arguments are deleted in finally blocks,
 * and managed argument wrappers are kept alive until the call returns. Members taking an
 * IContinuation follow Kotlin's suspend-function convention, while the LiveData members answer
 * synchronously.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Repo {
	/// <summary>
	///  Providing data access methods for news sources.
	/// Serving data as LiveData objects for the UI by using both RoomDb and MediaApiService
	/// </summary>
	[Register ("ae/selvelia/news/repo/ChannelRepository", DoNotGenerateAcw=true)]
	public sealed class ChannelRepository : global::Java.Lang.Object {
		/// <summary>
		/// Shared lookup table for the Java class named by this JNI path; every member below
		/// resolves its Java constructor or method through it using an id string of the form
		/// name.signature, so the path and each id must match the Java class exactly or the lookup
		/// fails at call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/repo/ChannelRepository", typeof (ChannelRepository));

		/// <summary>
		/// JNI class handle of the Java peer type, taken from _members; it hides the inherited
		/// class_ref so code using this type gets the ChannelRepository class rather than the base
		/// object class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return ChannelRepository._members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the peer table of this exact type, so its own JNI
		/// plumbing uses ChannelRepository's class and method ids.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Returns the same JNI class handle as class_ref; the base object compares against this
		/// class when it decides how to dispatch calls for this peer.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return ChannelRepository._members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Managed type paired with ThresholdClass, read from the peer table, so the base can tell
		/// whether an instance is exactly this wrapper type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get {
				return ChannelRepository._members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists, for example one returned from a Java call;
		/// transfer states whether this wrapper takes over the passed reference or leaves it with
		/// the caller.
		/// </summary>
		internal ChannelRepository (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{ }

		/// <summary>
		/// Creates a new Java ChannelRepository from a database, an API service and a user id. The
		/// base call starts the wrapper with no Java object, and the body then builds one through
		/// the Java constructor whose JNI signature is listed in the attribute: two object
		/// parameters and a String, returning void.
		/// </summary>
		[Register (".ctor", "(Lae/selvelia/news/db/LibDatabase;Lae/selvelia/news/data/api/MediaApiService;Ljava/lang/String;)V", "")]
		public unsafe ChannelRepository (AE.Selvelia.News.DB.LibDatabase? database, AE.Selvelia.News.Data.Api.MediaApiService? mediaApiService, string? userId) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached at this point, the peer is being set up from
			// the Java side, and creating a second Java instance would orphan one of them, so
			// construction stops here.
			if (Handle != IntPtr.Zero)
				return;

			// The user id has to exist as a Java string before it can be passed; this local
			// reference is owned here and released in the finally block below.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "(Lae/selvelia/news/db/LibDatabase;Lae/selvelia/news/data/api/MediaApiService;Ljava/lang/String;)V";

				// Three slots, in the same order as the constructor signature: database, API
				// service, user id. Stack allocation keeps the array valid only for this call,
				// which is all the JNI invocation needs.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null managed argument is sent as a zero handle, which Java receives as null;
				// the cast to Java.Lang.Object is how the underlying JNI handle of the wrapper is
				// reached.
				__args [0] = new JniArgumentValue (database == null ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
				__args [1] = new JniArgumentValue (mediaApiService == null ? IntPtr.Zero : ((global::Java.Lang.Object) mediaApiService).Handle);
				__args [2] = new JniArgumentValue (native_userId);
				// Creates the Java instance with the signature in __id; the runtime type of this
				// object is passed so the call can account for a managed subclass, although this
				// class is sealed.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// Attaches the new Java object to this wrapper before FinishCreateInstance runs;
				// TransferLocalRef means the wrapper takes over the local reference returned by
				// creation instead of leaving it behind.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Second half of the creation protocol; it must come after SetHandle because it
				// works on the already attached instance with the same id and arguments.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Runs on both success and failure, so the Java string for the user id never
				// outlives the constructor call even if creation throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				// Keeps the managed wrappers of the two object arguments reachable until the
				// native call has finished, so a collection cannot release their Java handles
				// while Java is still reading them from the argument array.
				GC.KeepAlive (database);
				GC.KeepAlive (mediaApiService);
			}
		}

		/// <summary>
		/// Reads the Java getChannels() result on each access; nothing is cached on the C# side, so
		/// each read makes a new JNI call and wraps whatever LiveData object Java returns at that
		/// moment.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData Channels {
			// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='getChannels' and count(parameter)=0]"
			[Register ("getChannels", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				const string __id = "getChannels.()Landroidx/lifecycle/LiveData;";
				// The method takes no arguments, so null is passed instead of an argument array;
				// non-virtual invocation calls ChannelRepository's own getChannels without virtual
				// dispatch.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The returned local reference is handed to the wrapper with TransferLocalRef, so
				// the wrapper owns it and no separate DeleteLocalRef is needed here.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='addToFavorite' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='ae.selvelia.news.db.channel.ChannelType'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("addToFavorite", "(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? AddToFavorite (string userId, string channelId, global::AE.Selvelia.News.DB.Channel.ChannelType? channelType, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Both ids are converted to Java strings before the try block; if the second
			// conversion throws, the first local reference is not covered by the finally below.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				// The id is the Java name, a dot, then the JNI signature: String, String, the
				// ChannelType class, a Continuation, returning Object; the trailing Continuation
				// and Object return are how Kotlin suspend functions look from Java.
				const string __id = "addToFavorite.(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_channelId);
				// A null channel type becomes a Java null rather than an error on this side;
				// whether Java accepts null there is decided by the Java method.
				__args [2] = new JniArgumentValue ((channelType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				// The continuation is the callback Kotlin resumes when the suspended work
				// finishes; passing null here sends Java a null continuation.
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Runs synchronously on the calling thread; under the suspend convention, Java may
				// return either the finished result or Kotlin's suspension marker, in which case
				// the real result later arrives through _completion.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The result comes back as a plain Java object because the suspend convention
				// returns Object; callers must check or cast it themselves.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both string references are deleted in the same order they were made, whether the
				// Java call returned or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				// Only arguments that are managed wrappers need KeepAlive; the strings were
				// already copied into Java strings and are released above.
				GC.KeepAlive (channelType);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='addToFavorite' and count(parameter)=2 and parameter[1][@type='java.util.List'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[Register ("addToFavorite", "(Ljava/util/List;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? AddToFavorite (global::System.Collections.Generic.IList<string> ids, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Builds a Java list holding the given ids and returns a local reference to it, so the
			// Java method sees a java.util.List rather than a C# collection; for example three ids
			// become a Java list of three strings in the same order.
			IntPtr native_ids = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (ids);
			try {
				const string __id = "addToFavorite.(Ljava/util/List;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_ids);
				__args [1] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Same suspend convention as the four-argument overload: the return value is
				// either the result or the suspension marker, and _completion receives the later
				// result.
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The temporary Java list belongs only to this call and is deleted afterwards; ids
				// itself is kept alive until this point.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_ids);
				GC.KeepAlive (ids);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='changeNotifyStatus' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("changeNotifyStatus", "(Ljava/lang/String;Ljava/lang/String;ZLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? ChangeNotifyStatus (string userId, string channelId, bool status, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Converts both ids to Java strings, then passes the flag as a JNI boolean, matching
			// the Z in the signature.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				const string __id = "changeNotifyStatus.(Ljava/lang/String;Ljava/lang/String;ZLkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_channelId);
				// The C# bool is sent as a primitive value, so it needs no reference and no
				// cleanup; true and false reach Java unchanged.
				__args [2] = new JniArgumentValue (status);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the two strings; status needs no cleanup, and only the continuation
				// wrapper is kept alive.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchFavoriteMedia' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchFavoriteMedia", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchFavoriteMedia (string userId, int page, int count, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Paged suspend call taking a user id; page and count are forwarded as JNI ints
			// without any range check here, so zero or negative values reach Java unchanged.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "fetchFavoriteMedia.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				// The two ints fill slots 1 and 2 in signature order (II); for example page 2 and
				// count 20 arrive as page 2 and count 20, and swapping them here would silently
				// swap their meaning on the Java side.
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchFavoriteTopic' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchFavoriteTopic", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchFavoriteTopic (string userId, int page, int count, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Same argument shape and call pattern as FetchFavoriteMedia, but bound to the Java
			// method fetchFavoriteTopic; only the user id needs a Java string.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "fetchFavoriteTopic.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchMediaChannels' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchMediaChannels", "(IIZLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchMediaChannels (int page, int count, bool clear, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Takes only primitives and the continuation, so no local references are created and
			// the finally block only has to keep the continuation wrapper alive.
			try {
				const string __id = "fetchMediaChannels.(IIZLkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (page);
				__args [1] = new JniArgumentValue (count);
				// The clear flag goes to Java as a JNI boolean in the third slot; what Java does
				// with it is up to the Java method.
				__args [2] = new JniArgumentValue (clear);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Nothing to delete here because no local references were made for arguments.
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchRecommendedMedia' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchRecommendedMedia", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchRecommendedMedia (string userId, int page, int count, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Paged suspend call with a user id; the pattern matches the other user-id, page,
			// count methods, and the result follows the suspend convention.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "fetchRecommendedMedia.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchRecommendedMediaWithSearch' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchRecommendedMediaWithSearch", "(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchRecommendedMediaWithSearch (string userId, int page, int count, string searchString, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Like FetchRecommendedMedia with an added search string; both strings are converted
			// before the try, in argument order.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_searchString = global::Android.Runtime.JNIEnv.NewString (searchString);
			try {
				const string __id = "fetchRecommendedMediaWithSearch.(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				// The search text sits in the fourth slot, after the two ints, matching the String
				// after II in the signature; its position must match the signature or Java would
				// read the wrong value.
				__args [3] = new JniArgumentValue (native_searchString);
				__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both strings made for this call are released here, whatever the outcome of the
				// Java call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_searchString);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchRecommendedTopic' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchRecommendedTopic", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchRecommendedTopic (string userId, int page, int count, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Paged suspend call with a user id for recommended topics, following the same
			// argument order and cleanup as FetchRecommendedMedia.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "fetchRecommendedTopic.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchRecommendedTopicWithSearch' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchRecommendedTopicWithSearch", "(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchRecommendedTopicWithSearch (string userId, int page, int count, string searchString, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Topic variant of the search call: user id, page, count and search text, with the
			// same conversion and cleanup pattern.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_searchString = global::Android.Runtime.JNIEnv.NewString (searchString);
			try {
				const string __id = "fetchRecommendedTopicWithSearch.(Ljava/lang/String;IILjava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue (native_searchString);
				__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_searchString);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='fetchTopicChannels' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='boolean'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("fetchTopicChannels", "(IIZLkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? FetchTopicChannels (int page, int count, bool clear, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Topic counterpart of FetchMediaChannels: two ints, a boolean flag and the
			// continuation, with no local references to release.
			try {
				const string __id = "fetchTopicChannels.(IIZLkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (page);
				__args [1] = new JniArgumentValue (count);
				__args [2] = new JniArgumentValue (clear);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='getChannelWithFavStatus' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getChannelWithFavStatus", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetChannelWithFavStatus (string channelId)
		{
			// Synchronous call, not a suspend function: it takes a channel id and returns a
			// LiveData object directly, with no continuation involved.
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				const string __id = "getChannelWithFavStatus.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_channelId);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The LiveData wrapper takes over the returned reference; the value inside it is
				// read later by observers, not at this call.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// No KeepAlive is needed here because the only argument was turned into a Java
				// string, which is deleted here.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='getFavoriteChannels' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFavoriteChannels", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetFavoriteChannels (string userId)
		{
			// Synchronous LiveData lookup keyed by user id; same single-string pattern as
			// GetChannelWithFavStatus.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "getFavoriteChannels.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='getRecommendedChannels' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getRecommendedChannels", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetRecommendedChannels (string userId)
		{
			// Synchronous LiveData lookup keyed by user id, bound to the Java method
			// getRecommendedChannels.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "getRecommendedChannels.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_userId);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='getRecommendedTypedChannels' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='ae.selvelia.news.db.channel.ChannelType']]"
		[Register ("getRecommendedTypedChannels", "(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetRecommendedTypedChannels (string userId, global::AE.Selvelia.News.DB.Channel.ChannelType? channelType)
		{
			// Like GetRecommendedChannels but also passes a channel type; the type is a Java
			// object, so its wrapper is kept alive in the finally block.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "getRecommendedTypedChannels.(Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;)Landroidx/lifecycle/LiveData;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userId);
				// A null channel type is passed to Java as null; this side does not check it.
				__args [1] = new JniArgumentValue ((channelType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (channelType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='loadAllFavorite' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='kotlin.coroutines.Continuation']]"
		[Register ("loadAllFavorite", "(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? LoadAllFavorite (string userId, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Suspend call with only a user id and the continuation; the result or suspension
			// marker is returned as a plain Java object.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			try {
				const string __id = "loadAllFavorite.(Ljava/lang/String;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.repo']/class[@name='ChannelRepository']/method[@name='removeFromFavorite' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='ae.selvelia.news.db.channel.ChannelType'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("removeFromFavorite", "(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? RemoveFromFavorite (string userId, string channelId, global::AE.Selvelia.News.DB.Channel.ChannelType? channelType, global::Kotlin.Coroutines.IContinuation _completion)
		{
			// Mirror of the four-argument AddToFavorite with the same argument order, null
			// handling and cleanup, bound to the Java method removeFromFavorite.
			IntPtr native_userId = global::Android.Runtime.JNIEnv.NewString (userId);
			IntPtr native_channelId = global::Android.Runtime.JNIEnv.NewString (channelId);
			try {
				const string __id = "removeFromFavorite.(Ljava/lang/String;Ljava/lang/String;Lae/selvelia/news/db/channel/ChannelType;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_channelId);
				__args [2] = new JniArgumentValue ((channelType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) channelType).Handle);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				global::Java.Interop.JniObjectReference __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_userId);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_channelId);
				GC.KeepAlive (channelType);
				GC.KeepAlive (_completion);
			}
		}
		/// <summary>
		/// Wraps the nested Java class ChannelRepository$WhenMappings; it offers only the peer
		/// plumbing and the handle constructor, with no methods callable from C#.
		/// </summary>
		[Register ("ae/selvelia/news/repo/ChannelRepository$WhenMappings", DoNotGenerateAcw=true)]
		public sealed class WhenMappings : global::Java.Lang.Object {
			/// <summary>
			/// Separate peer table for the nested Java class, keyed by its $-separated JNI name so
			/// lookups resolve against the nested class and not the outer one.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/repo/ChannelRepository$WhenMappings", typeof (WhenMappings));

			/// <summary>
			/// JNI class handle of the nested class; it hides the inherited class_ref the same way
			/// the outer class's property does.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return ChannelRepository.WhenMappings._members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

			protected override IntPtr ThresholdClass {
				get {
					return ChannelRepository.WhenMappings._members.JniPeerType.PeerReference.Handle;
				}
			}

			protected override global::System.Type ThresholdType {
				get {
					return ChannelRepository.WhenMappings._members.ManagedPeerType;
				}
			}

			/// <summary>
			/// The only constructor, so instances come only from wrapping references that Java
			/// already holds; C# code cannot create a new nested object.
			/// </summary>
			internal WhenMappings (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{ }
		}
	}
}
