/*
 * Binds the Java DIContainer subclass LibContainer, which is built from an Android context, a
 * LibDatabase, and three strings for user id, auth token and backend URL. It exposes getters for
 * repositories, preferences, a nested container reference and a settable instance count. The
 * constructor converts the strings to JNI local references and passes the two objects as raw
 * handles. It calls the Java constructor, then frees the string references and keeps the object
 * wrappers alive in a finally block. Every accessor calls Java non-virtually through the shared
 * _members table and wraps or converts the result.
 */
namespace AE.Selvelia.News.DI;

using System;

using Android.Content;
using Android.Runtime;

using Java.Interop;

using JObject = Java.Lang.Object;

[global::Android.Runtime.Register("ae/selvelia/news/di/LibContainer", DoNotGenerateAcw = true)]
public sealed partial class LibContainer : AE.Selvelia.Shared.DI.DIContainer {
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
	/// Shared per-class lookup table; each member string below must match its Java name and
	/// signature exactly.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/di/LibContainer", typeof (LibContainer));

	internal LibContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "(Landroid/content/Context;Lae/selvelia/news/db/LibDatabase;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
	public unsafe LibContainer (Context? appContext, AE.Selvelia.News.DB.LibDatabase? database, string? userId, string? authToken, string? backendUrl) : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
	{
		// Skips creation when a handle is already attached, for example during runtime activation,
		// so no second Java object is built.
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Each string becomes a JNI local reference. A null string is passed as null to Java, and
		// all three references are deleted in the finally block.
		IntPtr native_userId = JNIEnv.NewString (userId);
		IntPtr native_authToken = JNIEnv.NewString (authToken);
		IntPtr native_backendUrl = JNIEnv.NewString (backendUrl);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [5];
			// Null context or database is passed as a zero handle, which Java receives as null.
			// Any null check is left to the Java constructor.
			__args [0] = new JniArgumentValue ((appContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) appContext).Handle);
			__args [1] = new JniArgumentValue ((database == null) ? IntPtr.Zero : ((global::Java.Lang.Object) database).Handle);
			__args [2] = new JniArgumentValue (native_userId);
			__args [3] = new JniArgumentValue (native_authToken);
			__args [4] = new JniArgumentValue (native_backendUrl);
			// Argument order must follow the signature: context, database, then userId, authToken
			// and backendUrl.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Context;Lae/selvelia/news/db/LibDatabase;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
			// Ownership of the new object's local reference moves to this peer before the Java
			// constructor runs in FinishCreateInstance.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Context;Lae/selvelia/news/db/LibDatabase;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
		} finally {
			// Cleanup runs whether construction succeeds or throws, so no local references leak.
			// KeepAlive holds the context and database wrappers until the Java call has finished
			// with their handles.
			JNIEnv.DeleteLocalRef (native_userId);
			JNIEnv.DeleteLocalRef (native_authToken);
			JNIEnv.DeleteLocalRef (native_backendUrl);
			GC.KeepAlive (appContext);
			GC.KeepAlive (database);
		}
	}

	public unsafe Context? AppContext {
		[global::Android.Runtime.Register ("getAppContext", "()Landroid/content/Context;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAppContext.()Landroid/content/Context;", this, null);
			// GetObject wraps the returned Context and takes over its local reference; a zero
			// handle yields null.
			return global::Java.Lang.Object.GetObject<Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string AuthToken {
		[global::Android.Runtime.Register ("getAuthToken", "()Ljava/lang/String;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getAuthToken.()Ljava/lang/String;", this, null);
			// The string is copied into managed memory and its local reference released. The value
			// comes from Java each time the property is read.
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string BackendUrl {
		[global::Android.Runtime.Register ("getBackendUrl", "()Ljava/lang/String;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getBackendUrl.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe AE.Selvelia.News.Repo.ChannelRepository? ChannelRepository {
		[global::Android.Runtime.Register ("getChannelRepository", "()Lae/selvelia/news/repo/ChannelRepository;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getChannelRepository.()Lae/selvelia/news/repo/ChannelRepository;", this, null);
			// ChannelRepository, FeedRepository, FilterRepository and NewsRepository all read
			// their object from Java on every access; this wrapper caches none of them.
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.Repo.ChannelRepository> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe AE.Selvelia.Shared.DI.DIContainerReference? ExploreContainer {
		[global::Android.Runtime.Register ("getExploreContainer", "()Lae/selvelia/shared/di/DIContainerReference;", "")]
		get {
			// Returns a DIContainerReference instead of an ExploreContainer directly, so callers
			// get the nested container through that type.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getExploreContainer.()Lae/selvelia/shared/di/DIContainerReference;", this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.Shared.DI.DIContainerReference> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe AE.Selvelia.News.Repo.FeedRepository? FeedRepository {
		[global::Android.Runtime.Register ("getFeedRepository", "()Lae/selvelia/news/repo/FeedRepository;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFeedRepository.()Lae/selvelia/news/repo/FeedRepository;", this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.Repo.FeedRepository> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe AE.Selvelia.News.Repo.FilterRepository? FilterRepository {
		[global::Android.Runtime.Register ("getFilterRepository", "()Lae/selvelia/news/repo/FilterRepository;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getFilterRepository.()Lae/selvelia/news/repo/FilterRepository;", this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.Repo.FilterRepository> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe int InstanceCount {
		[global::Android.Runtime.Register ("getInstanceCount", "()I", "")]
		get {
			// The count is held on the Java object. Reads and writes both cross JNI, so a get
			// followed by a set is not atomic.
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getInstanceCount.()I", this, null);
		}
		[global::Android.Runtime.Register ("setInstanceCount", "(I)V", "")]
		set {
			// The new value is packed as a single int argument for setInstanceCount, which returns
			// nothing.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (value);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setInstanceCount.(I)V", this, __args);
		}
	}

	public unsafe AE.Selvelia.News.Repo.NewsRepository? NewsRepository {
		[global::Android.Runtime.Register ("getNewsRepository", "()Lae/selvelia/news/repo/NewsRepository;", "")]
		get {
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getNewsRepository.()Lae/selvelia/news/repo/NewsRepository;", this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.Repo.NewsRepository> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe AE.Selvelia.News.Data.Prefs.TwNewsPrefs? Prefs {
		[global::Android.Runtime.Register ("getPrefs", "()Lae/selvelia/news/data/prefs/TwNewsPrefs;", "")]
		get {
			// Wraps the returned TwNewsPrefs object; a zero handle gives null.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getPrefs.()Lae/selvelia/news/data/prefs/TwNewsPrefs;", this, null);
			return global::Java.Lang.Object.GetObject<AE.Selvelia.News.Data.Prefs.TwNewsPrefs> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe string UserId {
		[global::Android.Runtime.Register ("getUserId", "()Ljava/lang/String;", "")]
		get {
			// Reads the user id back from Java rather than from the constructor argument, and
			// converts it to a managed string.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getUserId.()Ljava/lang/String;", this, null);
			return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
