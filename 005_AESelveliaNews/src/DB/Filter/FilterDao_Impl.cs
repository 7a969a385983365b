/*
 * Gives .NET code access to a Java data access object for filters that is built around an AndroidX
 * Room database. Each method marshals its arguments into JNI values, calls the Java method of the
 * same name through virtual dispatch, and wraps the result. Results come back as LiveData for the
 * observable queries, as a Filter peer for the lookup by name, and as a list of Long values from
 * InsertIgnore. Managed lists are turned into local Java list references before a call and deleted
 * afterwards. Instances come from the public constructor, which builds the Java object around a
 * RoomDatabase, or from the internal constructor, which wraps an existing Java reference.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Filter {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']"
	[global::Android.Runtime.Register ("ae/selvelia/news/db/filter/FilterDao_Impl", DoNotGenerateAcw=true)]
	public sealed class FilterDao_Impl : global::Java.Lang.Object, global::AE.Selvelia.News.DB.Filter.IFilterDao {
		/// <summary>
		/// Binds this type to ae/selvelia/news/db/filter/FilterDao_Impl. Every method key below is
		/// resolved against that Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/filter/FilterDao_Impl", typeof (FilterDao_Impl));

		/// <summary>
		/// JNI handle of the Java class, shared by all instances.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this peer's Java class and managed type to the Java.Lang.Object base.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java DAO object that already exists. The transfer value decides who owns the
		/// incoming reference.
		/// </summary>
		internal FilterDao_Impl (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/constructor[@name='FilterDao_Impl' and count(parameter)=1 and parameter[1][@type='androidx.room.RoomDatabase']]"
		[Register (".ctor", "(Landroidx/room/RoomDatabase;)V", "")]
		public unsafe FilterDao_Impl (global::AndroidX.Room.RoomDatabase __db) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A peer that already has a Java object stops here instead of creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null database is passed as a null Java reference.
				__args [0] = new JniArgumentValue ((__db == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __db).Handle);
				// Starts the Java object, binds this peer to it by taking over the local
				// reference, then completes the Java constructor, in that order.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/room/RoomDatabase;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/room/RoomDatabase;)V", this, __args);
			} finally {
				// Keeps the RoomDatabase wrapper reachable until the Java constructor returns,
				// because only its raw handle was handed over.
				global::System.GC.KeepAlive (__db);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='getAllFilters' and count(parameter)=0]"
		public unsafe global::AndroidX.Lifecycle.LiveData AllFilters {
			[Register ("getAllFilters", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				const string __id = "getAllFilters.()Landroidx/lifecycle/LiveData;";
				// Virtual dispatch means the Java object's own getAllFilters runs. The LiveData
				// wrapper is not generic, so the type of the value it carries is not checked here.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='getFilterCount' and count(parameter)=0]"
		public unsafe global::AndroidX.Lifecycle.LiveData FilterCount {
			[Register ("getFilterCount", "()Landroidx/lifecycle/LiveData;", "")]
			get {
				const string __id = "getFilterCount.()Landroidx/lifecycle/LiveData;";
				// Same pattern as AllFilters, for getFilterCount. The LiveData value type is fixed
				// only on the Java side.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='deleteAll' and count(parameter)=0]"
		[Register ("deleteAll", "()V", "")]
		public unsafe void DeleteAll ()
		{
			const string __id = "deleteAll.()V";
			// The method takes no arguments, so null is passed in place of an argument array.
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='deleteFilter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("deleteFilter", "(Ljava/lang/String;)V", "")]
		public unsafe void DeleteFilter (string filterId)
		{
			const string __id = "deleteFilter.(Ljava/lang/String;)V";
			// filterId becomes a local Java string, which is deleted in finally whether or not the
			// call throws.
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filterId);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filterId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='deleteOther' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.String&gt;']]"
		[Register ("deleteOther", "(Ljava/util/List;)V", "")]
		public unsafe void DeleteOther (global::System.Collections.Generic.IList<string> filterIds)
		{
			const string __id = "deleteOther.(Ljava/util/List;)V";
			// ToLocalJniHandle produces a local reference to a java.util.List of the ids. The
			// reference is deleted in finally, and filterIds is kept alive alongside it.
			IntPtr native_filterIds = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (filterIds);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filterIds);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filterIds);
				global::System.GC.KeepAlive (filterIds);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='getFilter' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFilter", "(Ljava/lang/String;)Landroidx/lifecycle/LiveData;", "")]
		public unsafe global::AndroidX.Lifecycle.LiveData GetFilter (string filterId)
		{
			const string __id = "getFilter.(Ljava/lang/String;)Landroidx/lifecycle/LiveData;";
			IntPtr native_filterId = JNIEnv.NewString (filterId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filterId);
				// Unlike GetFilterByName, this returns LiveData, so the filter arrives as the
				// LiveData's value rather than as a direct return value.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.LiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filterId);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='getFilterByName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getFilterByName", "(Ljava/lang/String;)Lae/selvelia/news/db/filter/Filter;", "")]
		public unsafe global::AE.Selvelia.News.DB.Filter.Filter GetFilterByName (string filterName)
		{
			const string __id = "getFilterByName.(Ljava/lang/String;)Lae/selvelia/news/db/filter/Filter;";
			IntPtr native_filterName = JNIEnv.NewString (filterName);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filterName);
				// The result comes back directly and is wrapped as a Filter peer that takes over
				// the local reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Filter.Filter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filterName);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='insertIgnore' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;ae.selvelia.news.db.filter.Filter&gt;']]"
		[Register ("insertIgnore", "(Ljava/util/List;)Ljava/util/List;", "")]
		public unsafe global::System.Collections.Generic.IList<global::Java.Lang.Long> InsertIgnore (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			const string __id = "insertIgnore.(Ljava/util/List;)Ljava/util/List;";
			// Turns the managed list of Filter peers into a local Java list reference for the
			// call.
			IntPtr native_filters = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filters);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// The returned java.util.List is wrapped as a JavaList of Long, which takes over
				// the local reference to it.
				return global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_filters);
				global::System.GC.KeepAlive (filters);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='insertReplace' and count(parameter)=1 and parameter[1][@type='ae.selvelia.news.db.filter.Filter']]"
		[Register ("insertReplace", "(Lae/selvelia/news/db/filter/Filter;)V", "")]
		public unsafe void InsertReplace (global::AE.Selvelia.News.DB.Filter.Filter filter)
		{
			const string __id = "insertReplace.(Lae/selvelia/news/db/filter/Filter;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A single Filter is passed by its own handle, so no conversion or reference
				// cleanup is needed. Only the wrapper is kept alive.
				__args [0] = new JniArgumentValue ((filter == null) ? IntPtr.Zero : ((global::Java.Lang.Object) filter).Handle);
				// This overload and the list overload share the Java name insertReplace. They are
				// told apart only by the JNI signature in their keys.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (filter);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='insertReplace' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;ae.selvelia.news.db.filter.Filter&gt;']]"
		[Register ("insertReplace", "(Ljava/util/List;)V", "")]
		public unsafe void InsertReplace (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			const string __id = "insertReplace.(Ljava/util/List;)V";
			// The list form marshals its argument like InsertIgnore, but the Java method returns
			// nothing.
			IntPtr native_filters = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filters);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filters);
				global::System.GC.KeepAlive (filters);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='replaceAll' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;ae.selvelia.news.db.filter.Filter&gt;']]"
		[Register ("replaceAll", "(Ljava/util/List;)V", "")]
		public unsafe void ReplaceAll (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			const string __id = "replaceAll.(Ljava/util/List;)V";
			// ReplaceAll passes the whole list as one Java argument and frees that list reference
			// afterwards, whether or not the call throws.
			IntPtr native_filters = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filters);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_filters);
				global::System.GC.KeepAlive (filters);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='FilterDao_Impl']/method[@name='update' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;ae.selvelia.news.db.filter.Filter&gt;']]"
		[Register ("update", "(Ljava/util/List;)V", "")]
		public unsafe void Update (global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.Filter.Filter> filters)
		{
			const string __id = "update.(Ljava/util/List;)V";
			// Update uses the same list marshalling as ReplaceAll; only the Java method called
			// differs.
			IntPtr native_filters = global::Android.Runtime.JavaList<AE.Selvelia.News.DB.Filter.Filter>.ToLocalJniHandle (filters);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_filters);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Releases the local list reference and keeps the managed list alive until the
				// call has returned.
				JNIEnv.DeleteLocalRef (native_filters);
				global::System.GC.KeepAlive (filters);
			}
		}
	}
}
