/*
 * Wraps a Java filter service as a sealed managed peer, and each member forwards its call over JNI
 * to the Java method named in its key string. A caller builds it from a network client and a user
 * API peer and then calls the filter methods. String and list arguments become JNI local
 * references, which each method deletes in its finally block. Managed arguments are kept alive
 * until the Java call returns. Methods taking an IContinuation follow the Kotlin suspend
 * convention, so their Object result is either the value or a suspension marker.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.Data.Api {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='FilterApiService']"
	[Register ("ae/selvelia/news/data/api/FilterApiService", DoNotGenerateAcw=true)]
	public sealed class FilterApiService : Java.Lang.Object {

		/// <summary>
		/// Shared by all instances, this binds the type to its JNI class name. Each method below is
		/// looked up through it by a key made of the name, a dot and the JNI signature, so a
		/// mismatch with the Java class shows up only when that method runs.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/data/api/FilterApiService", typeof (FilterApiService));

		internal static IntPtr class_ref {
			// Returns the JNI class handle held by _members, and ThresholdClass hands out the same
			// value.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the Java.Lang.Object base the Java class and the
		/// managed type this peer was registered for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists, and transfer decides whether this peer takes
		/// ownership of javaReference.
		/// </summary>
		internal FilterApiService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='FilterApiService']/constructor[@name='FilterApiService' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.data.api.service.NetworkClient'] and parameter[2][@type='ae.selvelia.news.data.api.UserApiService']]"
		[Register (".ctor", "(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", "")]
		public unsafe FilterApiService (AE.Selvelia.News.Data.Api.Service.NetworkClient networkClient, AE.Selvelia.News.Data.Api.UserApiService userApi) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call leaves Handle at zero unless a Java object is already attached, and in
			// that case no second instance is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null wrapper is passed as IntPtr.Zero, a Java null, and the order of __args
				// must match the parameter order in the signature string.
				__args [0] = new JniArgumentValue ((networkClient == null) ? IntPtr.Zero : ((global::Java.Lang.Object) networkClient).Handle);
				__args [1] = new JniArgumentValue ((userApi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) userApi).Handle);
				// StartCreateInstance creates the Java object, SetHandle gives this peer the
				// returned local reference, and FinishCreateInstance then completes construction
				// with the same arguments, so the steps must stay in this order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lae/selvelia/news/data/api/service/NetworkClient;Lae/selvelia/news/data/api/UserApiService;)V", this, __args);
			} finally {
				// Keeps both wrappers reachable until their handles have been used, even if
				// construction throws.
				global::System.GC.KeepAlive (networkClient);
				global::System.GC.KeepAlive (userApi);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='FilterApiService']/method[@name='getUserFilters' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='kotlin.coroutines.Continuation']]"
		[Register ("getUserFilters", "(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? GetUserFilters (string? userId, int page, int count, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			// The Java string made from userId is deleted in the finally block whether or not the
			// call throws.
			IntPtr native_userId = JNIEnv.NewString (userId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_userId);
				// page and count pass through as Java ints with no range check here.
				__args [1] = new JniArgumentValue (page);
				__args [2] = new JniArgumentValue (count);
				__args [3] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				// Calls the method non-virtually on this Java object, and if it suspends, the real
				// result is delivered later through _completion.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUserFilters.(Ljava/lang/String;IILkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				// GetObject takes ownership of the returned local reference and yields null for a
				// null handle.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				global::System.GC.KeepAlive (_completion);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='FilterApiService']/method[@name='removeFilter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("removeFilter", "(Ljava/lang/String;)Ljava/lang/Boolean;", "")]
		public unsafe global::Java.Lang.Boolean? RemoveFilter (string? filterId)
		{
			// This call has no continuation, returns only when Java does, and yields a boxed
			// Boolean that may be null.
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filterId);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("removeFilter.(Ljava/lang/String;)Ljava/lang/Boolean;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filterId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.data.api']/class[@name='FilterApiService']/method[@name='saveFilter' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[4][@type='java.util.List&lt;java.lang.String&gt;'] and parameter[5][@type='kotlin.coroutines.Continuation']]"
		[Register ("saveFilter", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/util/List;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", "")]
		public unsafe global::Java.Lang.Object? SaveFilter (string? userId, string? filterName, global::System.Collections.Generic.IList<string>? chosenMedia, global::System.Collections.Generic.IList<string>? chosenTopics, global::Kotlin.Coroutines.IContinuation? _completion)
		{
			IntPtr native_userId = JNIEnv.NewString (userId);
			IntPtr native_filterName = JNIEnv.NewString (filterName);
			// Each managed list becomes a local reference to a Java List, matching the List
			// parameters in the signature.
			IntPtr native_chosenMedia = JavaList<string>.ToLocalJniHandle (chosenMedia);
			IntPtr native_chosenTopics = JavaList<string>.ToLocalJniHandle (chosenTopics);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_userId);
				__args [1] = new JniArgumentValue (native_filterName);
				__args [2] = new JniArgumentValue (native_chosenMedia);
				__args [3] = new JniArgumentValue (native_chosenTopics);
				__args [4] = new JniArgumentValue ((_completion == null) ? IntPtr.Zero : ((global::Java.Lang.Object) _completion).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("saveFilter.(Ljava/lang/String;Ljava/lang/String;Ljava/util/List;Ljava/util/List;Lkotlin/coroutines/Continuation;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_userId);
				JNIEnv.DeleteLocalRef (native_filterName);
				JNIEnv.DeleteLocalRef (native_chosenMedia);
				JNIEnv.DeleteLocalRef (native_chosenTopics);
				// The lists and the continuation stay reachable until the Java call has finished
				// with their handles.
				global::System.GC.KeepAlive (chosenMedia);
				global::System.GC.KeepAlive (chosenTopics);
				global::System.GC.KeepAlive (_completion);
			}
		}
	}
}
