/*
 * Gives managed code one static entry point, InsertReplace, into the Java class
 * ae/selvelia/news/db/news/NewsDao$DefaultImpls; it takes an INewsDao object and a list of News.
 * The list becomes a temporary Java list reference. Both values go to the static Java method
 * insertReplace through the cached _members table. The reference is freed once the call returns or
 * throws.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.News.DB.News {
	[global::Android.Runtime.Register ("ae/selvelia/news/db/news/NewsDao$DefaultImpls", DoNotGenerateAcw=true)]
	public sealed partial class NewsDaoDefaultImpls : global::Java.Lang.Object {
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal NewsDaoDefaultImpls (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the JNI class and method lookups for this class name, which must match the
		/// Register attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/db/news/NewsDao$DefaultImpls", typeof (NewsDaoDefaultImpls));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.db.news']/class[@name='NewsDao.DefaultImpls']/method[@name='insertReplace' and count(parameter)=2 and parameter[1][@type='ae.selvelia.news.db.news.NewsDao'] and parameter[2][@type='java.util.List<ae.selvelia.news.db.news.News>']]"
		[Register ("insertReplace", "(Lae/selvelia/news/db/news/NewsDao;Ljava/util/List;)V", "")]
		public static unsafe void InsertReplace (global::AE.Selvelia.News.DB.News.INewsDao _this, global::System.Collections.Generic.IList<global::AE.Selvelia.News.DB.News.News> news)
		{
			const string __id = "insertReplace.(Lae/selvelia/news/db/news/NewsDao;Ljava/util/List;)V";
			IntPtr native_news = global::Android.Runtime.JavaList<global::AE.Selvelia.News.DB.News.News>.ToLocalJniHandle (news);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null _this is sent to Java as a null reference rather than failing here.
				__args [0] = new JniArgumentValue (_this == null ? IntPtr.Zero : ((global::Java.Lang.Object) _this).Handle);
				__args [1] = new JniArgumentValue (native_news);
				_members.StaticMethods.InvokeVoidMethod (__id, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_news);
				// KeepAlive holds both managed objects until after the call, so their Java peers
				// stay valid while Java uses the handles.
				GC.KeepAlive (_this);
				GC.KeepAlive (news);
			}
		}

	}
}
