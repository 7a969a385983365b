/*
 * Wraps a Java parcelable onboarding page, made of three int values (image, title, text), so
 * managed code can build, read, copy and parcel it. Every member forwards over JNI to the matching
 * Java method through the shared `_members` table, and results come back as Java handles that are
 * wrapped again as managed peers. The nested `Creator` wraps the Java object that rebuilds pages
 * from a parcel and makes arrays of them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Shared.UI.Start.Page
{
	[Register ("ae/selvelia/shared/ui/start/page/OnboardingPage", DoNotGenerateAcw = true)]
	public sealed unsafe class OnboardingPage : Java.Lang.Object, Android.OS.IParcelable
	{
		/// <summary>
		/// Caches the Java class and its method lookups for this type; each property and method
		/// below resolves its Java method through this one instance, keyed by its name and JNI
		/// signature string.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/ui/start/page/OnboardingPage", typeof (OnboardingPage));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference rather than creating a new Java object; the `transfer`
		/// argument decides whether this peer takes ownership of that handle.
		/// </summary>
		internal OnboardingPage (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(III)V", "")]
		public unsafe OnboardingPage (int image, int title, int text)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(III)V";

			// A nonzero handle means a Java object is already bound to this peer, so creating a
			// second Java instance here would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* args = stackalloc JniArgumentValue [3];
			args [0] = new JniArgumentValue (image);
			args [1] = new JniArgumentValue (title);
			args [2] = new JniArgumentValue (text);
			// `SetHandle` sits between the start and finish calls so that the peer owns the new
			// Java local reference before creation is completed.
			var created = _members.InstanceMethods.StartCreateInstance (signature, GetType (), args);
			SetHandle (created.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (signature, this, args);
		}

		/// <summary>
		/// Each read crosses into Java and calls the class's own getter nonvirtually; nothing is
		/// cached on the managed side, so repeated reads repeat the JNI call.
		/// </summary>
		public int Image {
			[Register ("getImage", "()I", "")]
			get { return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getImage.()I", this, null); }
		}

		public int Text {
			[Register ("getText", "()I", "")]
			get { return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getText.()I", this, null); }
		}

		public int Title {
			[Register ("getTitle", "()I", "")]
			get { return _members.InstanceMethods.InvokeNonvirtualInt32Method ("getTitle.()I", this, null); }
		}

		[Register ("component1", "()I", "")]
		public int Component1 ()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("component1.()I", this, null);
		}

		[Register ("component2", "()I", "")]
		public int Component2 ()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("component2.()I", this, null);
		}

		[Register ("component3", "()I", "")]
		public int Component3 ()
		{
			return _members.InstanceMethods.InvokeNonvirtualInt32Method ("component3.()I", this, null);
		}

		/// <summary>
		/// Returns a distinct wrapper for the new Java object, which takes over its local
		/// reference; the original page is left as it is.
		/// </summary>
		[Register ("copy", "(III)Lae/selvelia/shared/ui/start/page/OnboardingPage;", "")]
		public unsafe OnboardingPage Copy (int image, int title, int text)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [3];
			args [0] = new JniArgumentValue (image);
			args [1] = new JniArgumentValue (title);
			args [2] = new JniArgumentValue (text);
			var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(III)Lae/selvelia/shared/ui/start/page/OnboardingPage;", this, args);
			return GetObject<OnboardingPage> (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("describeContents", "()I", "")]
		public int DescribeContents ()
		{
			// Unlike the getters, this goes through virtual dispatch, so the Java object's own
			// override of `describeContents` is the one that runs.
			return _members.InstanceMethods.InvokeAbstractInt32Method ("describeContents.()I", this, null);
		}

		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public unsafe void WriteToParcel (Android.OS.Parcel parcel, [GeneratedEnum] Android.OS.ParcelableWriteFlags flags)
		{
			try {
				JniArgumentValue* args = stackalloc JniArgumentValue [2];
				// A null parcel is passed to Java as a zero handle instead of failing here in
				// managed code.
				args [0] = new JniArgumentValue (parcel == null ? IntPtr.Zero : parcel.Handle);
				args [1] = new JniArgumentValue ((int) flags);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, args);
			} finally {
				// Keeps the managed parcel reachable until the JNI call returns, so its handle is
				// not released while Java is still using it.
				GC.KeepAlive (parcel);
			}
		}

		[Register ("ae/selvelia/shared/ui/start/page/OnboardingPage$Creator", DoNotGenerateAcw = true)]
		public sealed class Creator : Java.Lang.Object, Android.OS.IParcelableCreator
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/shared/ui/start/page/OnboardingPage$Creator", typeof (Creator));

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Creator (IntPtr javaReference, JniHandleOwnership transfer)
				: base (javaReference, transfer)
			{
			}

			[Register (".ctor", "()V", "")]
			public Creator ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string signature = "()V";

				// Skips creation when a Java object is already bound, for the same reason as in
				// the page constructor.
				if (Handle != IntPtr.Zero)
					return;

				var created = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
				SetHandle (created.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, null);
			}

			[Register ("createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;", "")]
			public unsafe Java.Lang.Object CreateFromParcel (Android.OS.Parcel @in)
			{
				try {
					JniArgumentValue* args = stackalloc JniArgumentValue [1];
					args [0] = new JniArgumentValue (@in == null ? IntPtr.Zero : @in.Handle);
					var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("createFromParcel.(Landroid/os/Parcel;)Ljava/lang/Object;", this, args);
					// The result is typed only as `Java.Lang.Object`, so callers must cast it to
					// `OnboardingPage` themselves.
					return GetObject<Java.Lang.Object> (result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (@in);
				}
			}

			[Register ("newArray", "(I)[Ljava/lang/Object;", "")]
			public unsafe Java.Lang.Object[] NewArray (int size)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue [1];
				args [0] = new JniArgumentValue (size);
				var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("newArray.(I)[Ljava/lang/Object;", this, args);
				// Converts the returned Java array into a managed `Java.Lang.Object` array; `size`
				// is passed to Java unchanged.
				return (Java.Lang.Object[]) JNIEnv.GetArray (result.Handle, JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Object));
			}
		}
	}
}
