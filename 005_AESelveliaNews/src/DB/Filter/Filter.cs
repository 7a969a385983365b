/*
 * Exposes a Java filter record to .NET code. Each member forwards across JNI to the matching
 * method of the Java class ae/selvelia/news/db/filter/Filter, and looks that method up in the
 * shared _members cache by a "name.signature" key. The public constructor builds a new Java object
 * from an id, a name and two dates. The internal constructor wraps a Java reference that already
 * exists, which is the kind of peer GetObject hands back from Copy and from the filter DAO. String
 * arguments become local JNI references that are released in finally blocks, and Date wrappers are
 * kept alive until each call returns.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.Filter {
	// Metadata.xml XPath class reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']"
	[global::Android.Runtime.Register ("ae/selvelia/news/db/filter/Filter", DoNotGenerateAcw=true)]
	public sealed class Filter : global::Java.Lang.Object {
		/// <summary>
		/// Caches the Java class and its method IDs for every member below. A key that does not
		/// match the Java class fails only when that member is first invoked, not at compile time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/filter/Filter", typeof (Filter));

		/// <summary>
		/// JNI handle of the Java class, shared by all instances of this type.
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
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// which managed type this peer stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. The transfer value says whether this peer takes over the
		/// given reference or leaves it with the caller.
		/// </summary>
		internal Filter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/constructor[@name='Filter' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.util.Date']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;)V", "")]
		public unsafe Filter (string id, string name, global::Java.Util.Date created, global::Java.Util.Date lastUpdated) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor already bound this peer to a Java object, construction stops
			// here, so a second Java instance is never created for it.
			if (Handle != IntPtr.Zero)
				return;

			// Local JNI strings for the two text arguments. They live only until the finally block
			// deletes them.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// The four slots must follow the JNI signature order: id, name, created,
				// lastUpdated. A null Date is passed as a null Java reference.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue ((created == null) ? IntPtr.Zero : ((global::Java.Lang.Object) created).Handle);
				__args [3] = new JniArgumentValue ((lastUpdated == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lastUpdated).Handle);
				// Creation happens in two steps. StartCreateInstance makes the Java object,
				// SetHandle binds this peer to it and takes over the local reference, and
				// FinishCreateInstance completes the constructor call, so the handle is set before
				// construction ends.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;)V", this, __args);
			} finally {
				// Deleting the local references in finally keeps the JNI local reference table
				// from growing, even when the Java constructor throws.
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_name);
				// Keeps the Date wrappers reachable until the call has returned, because only
				// their raw handles were placed in the argument array.
				global::System.GC.KeepAlive (created);
				global::System.GC.KeepAlive (lastUpdated);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='getCreated' and count(parameter)=0]"
		public unsafe global::Java.Util.Date Created {
			[Register ("getCreated", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getCreated.()Ljava/util/Date;";
				// Calls getCreated on this exact Java class without virtual dispatch. GetObject
				// then wraps the returned Date and takes ownership of its local reference.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='getId' and count(parameter)=0]"
		public unsafe string Id {
			[Register ("getId", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getId.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString turns the Java string into a .NET string and, under TransferLocalRef,
				// frees the local reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='getLastUpdated' and count(parameter)=0]"
		public unsafe global::Java.Util.Date LastUpdated {
			[Register ("getLastUpdated", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getLastUpdated.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same pattern as Created, applied to getLastUpdated.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='getName' and count(parameter)=0]"
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same pattern as Id, applied to getName.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			// component1 to component4 are positional accessors. Their return types follow the
			// constructor's parameter order: String, String, Date, Date.
			const string __id = "component1.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='component2' and count(parameter)=0]"
		[Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string Component2 ()
		{
			const string __id = "component2.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Ljava/util/Date;", "")]
		public unsafe global::Java.Util.Date Component3 ()
		{
			// The Date-returning positional accessors wrap their result the same way Created and
			// LastUpdated do.
			const string __id = "component3.()Ljava/util/Date;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='component4' and count(parameter)=0]"
		[Register ("component4", "()Ljava/util/Date;", "")]
		public unsafe global::Java.Util.Date Component4 ()
		{
			const string __id = "component4.()Ljava/util/Date;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.filter']/class[@name='Filter']/method[@name='copy' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Date'] and parameter[4][@type='java.util.Date']]"
		[Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;)Lae/selvelia/news/db/filter/Filter;", "")]
		public unsafe global::AE.Selvelia.News.DB.Filter.Filter Copy (string id, string name, global::Java.Util.Date created, global::Java.Util.Date lastUpdated)
		{
			// Copy marshals its arguments exactly like the constructor. It then calls the Java
			// copy method on this instance and returns the Filter that method produces.
			IntPtr native_id = JNIEnv.NewString (id);
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Ljava/util/Date;Ljava/util/Date;)Lae/selvelia/news/db/filter/Filter;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_id);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue ((created == null) ? IntPtr.Zero : ((global::Java.Lang.Object) created).Handle);
				__args [3] = new JniArgumentValue ((lastUpdated == null) ? IntPtr.Zero : ((global::Java.Lang.Object) lastUpdated).Handle);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// The returned reference is wrapped as a Filter peer, which takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::AE.Selvelia.News.DB.Filter.Filter> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Cleanup mirrors the constructor: the local strings are freed and the Date
				// wrappers stay alive until the call has returned.
				JNIEnv.DeleteLocalRef (native_id);
				JNIEnv.DeleteLocalRef (native_name);
				global::System.GC.KeepAlive (created);
				global::System.GC.KeepAlive (lastUpdated);
			}
		}
	}
}
