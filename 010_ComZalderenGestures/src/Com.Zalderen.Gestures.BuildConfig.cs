/*
 * Exposes the gestures library's Java BuildConfig class to .NET. Build type, package name and
 * version are compiled in as C# constants, while Debug is read from the Java static field each
 * time it is accessed. The shared peer-member table supplies the class handle and type data that
 * the Java.Lang.Object base uses when wrapping or creating instances.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Zalderen.Gestures
{
	/// <java-name>com/zalderen/gestures/BuildConfig</java-name>
	[global::Android.Runtime.Register ("com/zalderen/gestures/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <java-name>
		/// DEBUG
		/// </java-name>
		[global::Android.Runtime.Register ("DEBUG")]
		public static bool Debug {
			get {
				// The key joins the field name and its JNI type code, where Z means boolean, so
				// the value always comes from the Java class rather than a managed copy.
				return __members.StaticFields.GetBooleanValue ("DEBUG.Z");
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = (string) "debug";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = (string) "com.zalderen.gestures";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = (int) 21;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = (string) "2.6.0";
		/// <summary>
		/// This is the only table for the class and is keyed by its JNI name, which must match the
		/// Register attribute or every field, constructor and handle lookup fails.
		/// </summary>
		static readonly JniPeerMembers __members = new XAPeerMembers ("com/zalderen/gestures/BuildConfig", typeof (BuildConfig));

		internal static new IntPtr class_ref {
			get {
				return __members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return __members; }
		}

		protected override IntPtr ThresholdClass {
			get { return __members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return __members.ManagedPeerType; }
		}

		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zalderen.gestures']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already bound to this instance, so creating
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Start creates the Java object with its no-argument constructor, SetHandle takes
			// ownership of the returned local reference, and Finish runs only after the handle is
			// set.
			var __r = __members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			__members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

	}
}
