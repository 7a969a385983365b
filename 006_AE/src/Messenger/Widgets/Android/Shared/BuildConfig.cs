/*
 * Exposes the Java library's build constants as C# constants and wraps its Java class, so a
 * managed BuildConfig can stand for a Java instance. All JNI access goes through the shared
 * _members table. The public constructor uses that table to create the Java object unless a handle
 * already exists.
 */
#pragma warning disable 1591

using System;
using Android.Runtime;
using Java.Interop;

namespace Messenger.Widgets.Android.Shared {
	[global::Android.Runtime.RegisterAttribute ("ae/selvelia/shared/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : Java.Lang.Object {

		/// <summary>
		/// These are C# const fields, so their values are copied into any assembly that reads them
		/// at compile time rather than read from Java at run time.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("BUILD_TYPE")]
		public const  string BuildType = (string) "release";

		[global::Android.Runtime.RegisterAttribute ("DEBUG")]
		public const  bool Debug = (bool) false;

		[global::Android.Runtime.RegisterAttribute ("LIBRARY_PACKAGE_NAME")]
		public const  string LibraryPackageName = (string) "ae.selvelia.shared";

		[global::Android.Runtime.RegisterAttribute ("VERSION_CODE")]
		public const  int VersionCode = (int) 1020000583;

		[global::Android.Runtime.RegisterAttribute ("VERSION_NAME")]
		public const  string VersionName = (string) "1.2.7";
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/BuildConfig", typeof (BuildConfig));

		internal static IntPtr class_ref {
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

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.shared']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer already exists for this object, so the Java
			// constructor must not run again.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// StartCreateInstance and FinishCreateInstance bracket SetHandle, which adopts the new
			// local reference as this object's handle.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

	}
}


#pragma warning restore 1591
