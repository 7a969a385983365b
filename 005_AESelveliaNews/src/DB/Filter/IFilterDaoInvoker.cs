/*
 * Lets managed code call methods on a Java object that implements the
 * ae/selvelia/news/db/filter/FilterDao interface, and lets Java call into a managed IFilterDao
 * implementation. Calls from managed code go through the public members. Each one looks up its
 * Java method ID on class_ref the first time, then calls it on Handle through JNIEnv. Strings and
 * lists are turned into local JNI references, which are deleted once the call returns. Calls from
 * Java come in through the static n_ methods, which the Get...Handler methods wrap in cached
 * delegates. Each n_ method finds the managed peer of the Java object and forwards to the matching
 * IFilterDao member. class_ref is created in the constructor and released in Dispose, so the
 * cached method IDs are only used between those two points.
 */
using System;
using Android.Runtime;

namespace AE.Selvelia.News.DB.Filter {

	/// <summary>
	/// Wraps a Java handle that must be an instance of FilterDao. Validate runs inside the base
	/// constructor call, so a handle of the wrong type fails at once with InvalidCastException
	/// rather than at a later JNI call.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/news/db/filter/FilterDao", DoNotGenerateAcw=true)]
	internal class IFilterDaoInvoker : global::Java.Lang.Object, global::AE.Selvelia.News.DB.Filter.IFilterDao {
		/// <summary>
		/// _members holds the JNI peer type for the FilterDao interface. java_class_ref reads that
		/// interface's class handle, which Validate uses for the instance check.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/filter/FilterDao", typeof (IFilterDaoInvoker));

		/// <summary>
		/// This static handle is the interface class and is shared by all instances; the
		/// per-instance class_ref below is the runtime class of the wrapped object.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Returns the per-instance class_ref rather than the interface class, so the base type
		/// works against the concrete Java class of the wrapped object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime class of the wrapped object, taken in the constructor.
		/// Every GetMethodID call below resolves against it, and it is zero again after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns the managed peer for the handle, reusing one that already exists or creating
		/// one; transfer decides whether the caller's reference is taken over.
		/// </summary>
		public static new IFilterDao GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// For example, a handle to a java.lang.String fails here with a message naming
			// java.lang.String and ae.selvelia.news.db.filter.FilterDao, and no wrapper is built.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "ae.selvelia.news.db.filter.FilterDao"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The class reference is deleted only while nonzero and then reset to zero, so calling
			// Dispose a second time does not delete it again. It is released before base.Dispose
			// handles the object reference.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IFilterDaoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Handle is already set by the base constructor here. GetObjectClass returns a local
			// reference that stops being valid when the current JNI frame ends. Promoting it to a
			// global reference keeps it usable for later calls, and the local one is then freed.
			var __class = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (__class);
			JNIEnv.DeleteLocalRef (__class);
		}

		/// <summary>
		/// Caches the delegate that Java calls for getAllFilters, so it is built once on the first
		/// handler request and reused after that.
		/// </summary>
		static Delegate cb_getAllFilters;
#pragma warning disable 0169
		static Delegate GetGetAllFiltersHandler ()
		{
			if (cb_getAllFilters == null)
				cb_getAllFilters = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAllFilters);
			return cb_getAllFilters;
		}

		/// <summary>
		/// Entry point for Java calling getAllFilters on a managed implementation. DoNotTransfer
		/// leaves the caller's reference to this object with the JNI frame. The LiveData result
		/// goes back as a new local reference.
		/// </summary>
		static IntPtr n_GetAllFilters (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.AllFilters);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI method ID for getAllFilters; zero means it has not been looked up yet on
		/// class_ref.
		/// </summary>
		IntPtr id_getAllFilters;
		public unsafe global::AndroidX.Lifecycle.LiveData AllFilters {
			get {
				if (id_getAllFilters == IntPtr.Zero)
					id_getAllFilters = JNIEnv.GetMethodID (class_ref, "getAllFilters", "()Landroidx/lifecycle/LiveData;");
				// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
				// LiveData wrapper to own. That is why this getter does not call DeleteLocalRef.
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (Handle, id_getAllFilters), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getFilterCount;
#pragma warning disable 0169
		static Delegate GetGetFilterCountHandler ()
		{
			if (cb_getFilterCount == null)
				cb_getFilterCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFilterCount);
			return cb_getFilterCount;
		}

		/// <summary>
		/// Same path as n_GetAllFilters, forwarding to FilterCount.
		/// </summary>
		static IntPtr n_GetFilterCount (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.FilterCount);
		}
#pragma warning restore 0169

		IntPtr id_getFilterCount;
		/// <summary>
		/// Returns a LiveData as declared by the descriptor ()Landroidx/lifecycle/LiveData;,
		/// reached through the same lazy method-ID lookup as AllFilters.
		/// </summary>
		public unsafe global::AndroidX.Lifecycle.LiveData FilterCount {
			get {
				if (id_getFilterCount == IntPtr.Zero)
					id_getFilterCount = JNIEnv.GetMethodID (class_ref, "getFilterCount", "()Landroidx/lifecycle/LiveData;");
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (Handle, id_getFilterCount), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_deleteAll;
#pragma warning disable 0169
		static Delegate GetDeleteAllHandler ()
		{
			if (cb_deleteAll == null)
				cb_deleteAll = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DeleteAll);
			return cb_deleteAll;
		}

		/// <summary>
		/// Forwards a deleteAll call from Java to the managed implementation; there are no
		/// arguments or result to convert.
		/// </summary>
		static void n_DeleteAll (IntPtr jnienv, IntPtr native__this)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DeleteAll ();
		}
#pragma warning restore 0169

		IntPtr id_deleteAll;
		/// <summary>
		/// Passes no arguments, so no local references are created and nothing needs freeing after
		/// the call.
		/// </summary>
		public unsafe void DeleteAll ()
		{
			if (id_deleteAll == IntPtr.Zero)
				id_deleteAll = JNIEnv.GetMethodID (class_ref, "deleteAll", "()V");
			JNIEnv.CallVoidMethod (Handle, id_deleteAll);
		}

		static Delegate cb_deleteFilter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetDeleteFilter_Ljava_lang_String_Handler ()
		{
			if (cb_deleteFilter_Ljava_lang_String_ == null)
				cb_deleteFilter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteFilter_Ljava_lang_String_);
			return cb_deleteFilter_Ljava_lang_String_;
		}

		static void n_DeleteFilter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filterId)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string while leaving the caller's reference in
			// place, because JNI still owns the argument.
			string filterId = JNIEnv.GetString (native_filterId, JniHandleOwnership.DoNotTransfer);
			__this.DeleteFilter (filterId);
		}
#pragma warning restore 0169

		IntPtr id_deleteFilter_Ljava_lang_String_;
		public unsafe void DeleteFilter (string filterId)
		{
			if (id_deleteFilter_Ljava_lang_String_ == IntPtr.Zero)
				id_deleteFilter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "deleteFilter", "(Ljava/lang/String;)V");
			// NewString creates a local reference that must stay alive during the call and is
			// deleted right after it. Without that delete, local references would pile up in the
			// current JNI frame on repeated calls.
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filterId);
			JNIEnv.CallVoidMethod  (Handle, id_deleteFilter_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_filterId);
		}

		static Delegate cb_deleteOther_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetDeleteOther_Ljava_util_List_Handler ()
		{
			if (cb_deleteOther_Ljava_util_List_ == null)
				cb_deleteOther_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeleteOther_Ljava_util_List_);
			return cb_deleteOther_Ljava_util_List_;
		}

		static void n_DeleteOther_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filterIds)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming java.util.List as an IList<string> without taking over the
			// caller's reference.
			global::System.Collections.Generic.IList<string> filterIds = global::Android.Runtime.JavaList<string>.FromJniHandle (native_filterIds, JniHandleOwnership.DoNotTransfer);
			__this.DeleteOther (filterIds);
		}
#pragma warning restore 0169

		IntPtr id_deleteOther_Ljava_util_List_;
		public unsafe void DeleteOther (global::System.Collections.Generic.IList<string> filterIds)
		{
			if (id_deleteOther_Ljava_util_List_ == IntPtr.Zero)
				id_deleteOther_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "deleteOther", "(Ljava/util/List;)V");
			// Converts the managed list into a Java list local reference. It is deleted after
			// CallVoidMethod returns, matching the string arguments above.
			IntPtr native_filterIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (filterIds);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filterIds);
			JNIEnv.CallVoidMethod  (Handle, id_deleteOther_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_filterIds);
		}

		static Delegate cb_getFilter_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFilter_Ljava_lang_String_Handler ()
		{
			if (cb_getFilter_Ljava_lang_String_ == null)
				cb_getFilter_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetFilter_Ljava_lang_String_);
			return cb_getFilter_Ljava_lang_String_;
		}

		static IntPtr n_GetFilter_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filterId)
		{
			// The managed implementation's LiveData result is returned to Java as a new local
			// reference.
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filterId = JNIEnv.GetString (native_filterId, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetFilter (filterId));
		}
#pragma warning restore 0169

		IntPtr id_getFilter_Ljava_lang_String_;
		public unsafe global::AndroidX.Lifecycle.LiveData GetFilter (string filterId)
		{
			if (id_getFilter_Ljava_lang_String_ == IntPtr.Zero)
				id_getFilter_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFilter", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;");
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filterId);
			// The result wrapper takes over the returned local reference before the argument
			// reference is deleted. The string must stay valid until the Java call has returned.
			global::AndroidX.Lifecycle.LiveData __ret = global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (JNIEnv.CallObjectMethod  (Handle, id_getFilter_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_filterId);
			return __ret;
		}

		static Delegate cb_getFilterByName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetFilterByName_Ljava_lang_String_Handler ()
		{
			if (cb_getFilterByName_Ljava_lang_String_ == null)
				cb_getFilterByName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetFilterByName_Ljava_lang_String_);
			return cb_getFilterByName_Ljava_lang_String_;
		}

		static IntPtr n_GetFilterByName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filterName)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string filterName = JNIEnv.GetString (native_filterName, JniHandleOwnership.DoNotTransfer);
			// The returned Filter goes back to Java as a local reference to its Java object.
			return JNIEnv.ToLocalJniHandle (__this.GetFilterByName (filterName));
		}
#pragma warning restore 0169

		IntPtr id_getFilterByName_Ljava_lang_String_;
		/// <summary>
		/// Unlike GetFilter, the descriptor returns a Filter object directly rather than a
		/// LiveData; the call returns whatever the Java method produces.
		/// </summary>
		public unsafe global::AE.Selvelia.News.DB.Filter.Filter GetFilterByName (string filterName)
		{
			if (id_getFilterByName_Ljava_lang_String_ == IntPtr.Zero)
				id_getFilterByName_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getFilterByName", "(Ljava/lang/String;)Lae/selvelia/news/db/filter/Filter;");
			IntPtr native_filterName = JNIEnv.NewString (filterName);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filterName);
			global::AE.Selvelia.News.DB.Filter.Filter __ret = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Filter.Filter> (JNIEnv.CallObjectMethod  (Handle, id_getFilterByName_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_filterName);
			return __ret;
		}

		static Delegate cb_insertIgnore_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetInsertIgnore_Ljava_util_List_Handler ()
		{
			if (cb_insertIgnore_Ljava_util_List_ == null)
				cb_insertIgnore_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_InsertIgnore_Ljava_util_List_);
			return cb_insertIgnore_Ljava_util_List_;
		}

		static IntPtr n_InsertIgnore_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filters)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.FromJniHandle (native_filters, JniHandleOwnership.DoNotTransfer);
			// The managed result, an IList of Long, is converted into a Java list local reference,
			// which becomes the JNI return value.
			return global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (__this.InsertIgnore (filters));
		}
#pragma warning restore 0169

		IntPtr id_insertIgnore_Ljava_util_List_;
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> InsertIgnore (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			if (id_insertIgnore_Ljava_util_List_ == IntPtr.Zero)
				id_insertIgnore_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertIgnore", "(Ljava/util/List;)Ljava/util/List;");
			IntPtr native_filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filters);
			// The returned java.util.List is wrapped with TransferLocalRef, so the wrapper owns
			// that reference. Only the argument list's reference is deleted by hand afterwards.
			global::System.Collections.Generic.IList<global::Java.Lang.Long> __ret = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_insertIgnore_Ljava_util_List_, __args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.DeleteLocalRef (native_filters);
			return __ret;
		}

		static Delegate cb_insertReplace_Lae_selvelia_news_db_filter_Filter_;
#pragma warning disable 0169
		static Delegate GetInsertReplace_Lae_selvelia_news_db_filter_Filter_Handler ()
		{
			if (cb_insertReplace_Lae_selvelia_news_db_filter_Filter_ == null)
				cb_insertReplace_Lae_selvelia_news_db_filter_Filter_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertReplace_Lae_selvelia_news_db_filter_Filter_);
			return cb_insertReplace_Lae_selvelia_news_db_filter_Filter_;
		}

		static void n_InsertReplace_Lae_selvelia_news_db_filter_Filter_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filter)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gets the managed peer of the incoming Filter without taking ownership of the
			// caller's reference.
			global::AE.Selvelia.News.DB.Filter.Filter filter = global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Filter.Filter> (native_filter, JniHandleOwnership.DoNotTransfer);
			__this.InsertReplace (filter);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID for the single-Filter insertReplace overload. The list overload further down
		/// has its own ID and delegate, because the two are told apart only by their JNI
		/// descriptors.
		/// </summary>
		IntPtr id_insertReplace_Lae_selvelia_news_db_filter_Filter_;
		public unsafe void InsertReplace (global::AE.Selvelia.News.DB.Filter.Filter filter)
		{
			if (id_insertReplace_Lae_selvelia_news_db_filter_Filter_ == IntPtr.Zero)
				id_insertReplace_Lae_selvelia_news_db_filter_Filter_ = JNIEnv.GetMethodID (class_ref, "insertReplace", "(Lae/selvelia/news/db/filter/Filter;)V");
			JValue* __args = stackalloc JValue [1];
			// Passes the Filter's existing Handle, or zero for null, instead of creating a new
			// reference. That is why this overload has no DeleteLocalRef after the call, unlike
			// the list overloads.
			__args [0] = new JValue (filter == null ? IntPtr.Zero : ((global::Java.Lang.Object) filter).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_insertReplace_Lae_selvelia_news_db_filter_Filter_, __args);
		}

		static Delegate cb_insertReplace_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetInsertReplace_Ljava_util_List_Handler ()
		{
			if (cb_insertReplace_Ljava_util_List_ == null)
				cb_insertReplace_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InsertReplace_Ljava_util_List_);
			return cb_insertReplace_Ljava_util_List_;
		}

		static void n_InsertReplace_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filters)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.FromJniHandle (native_filters, JniHandleOwnership.DoNotTransfer);
			// Calls the list overload of InsertReplace on the managed implementation, chosen by
			// the IList argument type.
			__this.InsertReplace (filters);
		}
#pragma warning restore 0169

		IntPtr id_insertReplace_Ljava_util_List_;
		public unsafe void InsertReplace (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			if (id_insertReplace_Ljava_util_List_ == IntPtr.Zero)
				id_insertReplace_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "insertReplace", "(Ljava/util/List;)V");
			// Converts the list for the "(Ljava/util/List;)V" overload; the local reference is
			// freed after the call.
			IntPtr native_filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filters);
			JNIEnv.CallVoidMethod  (Handle, id_insertReplace_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_filters);
		}

		static Delegate cb_replaceAll_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetReplaceAll_Ljava_util_List_Handler ()
		{
			if (cb_replaceAll_Ljava_util_List_ == null)
				cb_replaceAll_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ReplaceAll_Ljava_util_List_);
			return cb_replaceAll_Ljava_util_List_;
		}

		static void n_ReplaceAll_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filters)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.FromJniHandle (native_filters, JniHandleOwnership.DoNotTransfer);
			__this.ReplaceAll (filters);
		}
#pragma warning restore 0169

		IntPtr id_replaceAll_Ljava_util_List_;
		public unsafe void ReplaceAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			if (id_replaceAll_Ljava_util_List_ == IntPtr.Zero)
				id_replaceAll_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "replaceAll", "(Ljava/util/List;)V");
			// Same argument handling as the list InsertReplace, aimed at the Java replaceAll
			// method.
			IntPtr native_filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filters);
			JNIEnv.CallVoidMethod  (Handle, id_replaceAll_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_filters);
		}

		static Delegate cb_update_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetUpdate_Ljava_util_List_Handler ()
		{
			if (cb_update_Ljava_util_List_ == null)
				cb_update_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Update_Ljava_util_List_);
			return cb_update_Ljava_util_List_;
		}

		static void n_Update_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_filters)
		{
			global::AE.Selvelia.News.DB.Filter.IFilterDao __this = global::Java.Lang.Object.GetObject<AE.Selvelia.News.DB.Filter.IFilterDao> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.FromJniHandle (native_filters, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's update call with the list wrapped as an IList of Filter.
			__this.Update (filters);
		}
#pragma warning restore 0169

		IntPtr id_update_Ljava_util_List_;
		public unsafe void Update (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			if (id_update_Ljava_util_List_ == IntPtr.Zero)
				id_update_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "update", "(Ljava/util/List;)V");
			// Last of the list-taking calls: convert the list to a local reference, call update,
			// then delete that reference.
			IntPtr native_filters = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_filters);
			JNIEnv.CallVoidMethod  (Handle, id_update_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_filters);
		}
	}
}
