/*
 * Managed binding for the Java DIContainer subclass ExploreContainer, exposing two AndroidX
 * MutableLiveData holders read through JNI. The default constructor creates the Java object unless
 * a handle is already attached. Each getter calls its Java method non-virtually through the shared
 * _members table.
 */
namespace AE.Selvelia.News.DI;

using System;

using Android.Runtime;

using AndroidX.Lifecycle;

using Java.Interop;

using JObject = Java.Lang.Object;

[global::Android.Runtime.Register("ae/selvelia/news/di/ExploreContainer", DoNotGenerateAcw = true)]
public sealed partial class ExploreContainer : global::AE.Selvelia.Shared.DI.DIContainer {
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
	/// Ties the Java class name to this managed type; every method lookup below resolves through
	/// this table.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/di/ExploreContainer", typeof (ExploreContainer));

	internal ExploreContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	[global::Android.Runtime.Register (".ctor", "()V", "")]
	public unsafe ExploreContainer () : base ((IntPtr) 0, JniHandleOwnership.DoNotTransfer)
	{
		if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
			return;

		// Allocates the Java object, adopts its local reference as this peer's handle, then runs
		// the no-argument Java constructor, in that order.
		JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	public unsafe global::AndroidX.Lifecycle.MutableLiveData ActionIcon {
		[global::Android.Runtime.Register ("getActionIcon", "()Landroidx/lifecycle/MutableLiveData;", "")]
		get {
			// The returned LiveData reference is wrapped by GetObject, which takes over the local
			// reference. The getter does not create or reset the Java holder.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getActionIcon.()Landroidx/lifecycle/MutableLiveData;", this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.MutableLiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}

	public unsafe global::AndroidX.Lifecycle.MutableLiveData Search {
		[global::Android.Runtime.Register ("getSearch", "()Landroidx/lifecycle/MutableLiveData;", "")]
		get {
			// Same path as ActionIcon, but it reads the holder returned by getSearch.
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("getSearch.()Landroidx/lifecycle/MutableLiveData;", this, null);
			return global::Java.Lang.Object.GetObject<global::AndroidX.Lifecycle.MutableLiveData> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
