/*
 * Exposes two Java classes to C# as thin managed peers. One is a RecyclerView scroll listener
 * built from a LinearLayoutManager and a Kotlin no-argument function; the other is a fragment
 * derived from BaseFragment. Neither class holds managed state: every member looks up a JNI class
 * or method through the class's static peer-member cache and forwards the call to the Java object
 * behind Handle. Construction must bind that handle before any property is used, since each call
 * passes this as the Java receiver.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AE.Selvelia.Sport.Fragment.Player.News
{
	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/news/PaginationController", DoNotGenerateAcw=true)]
	public sealed class PaginationController : global::AndroidX.RecyclerView.Widget.RecyclerView.OnScrollListener
	{
		/// <summary>
		/// Per-class cache of the JNI class reference and method IDs, keyed by strings such as
		/// "isEnabled.()Z". Each key must match the Java name and descriptor exactly, or the lookup
		/// fails at call time.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/news/PaginationController", typeof (PaginationController));

		/// <summary>
		/// Raw JNI handle of the Java class, resolved through the shared cache.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this class's Java class and managed type to the
		/// base class, which compares them with the instance's runtime type when choosing how to
		/// dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this peer takes over the passed
		/// reference.
		/// </summary>
		internal PaginationController (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.news']/class[@name='PaginationController']/constructor[@name='PaginationController' and count(parameter)=2 and parameter[1][@type='androidx.recyclerview.widget.LinearLayoutManager'] and parameter[2][@type='kotlin.jvm.functions.Function0']]"
		[global::Android.Runtime.Register (".ctor", "(Landroidx/recyclerview/widget/LinearLayoutManager;Lkotlin/jvm/functions/Function0;)V", "")]
		public unsafe PaginationController (global::AndroidX.RecyclerView.Widget.LinearLayoutManager layoutManager, global::Kotlin.Jvm.Functions.IFunction0 loadNextPage)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached to this peer, creating a second one would
			// orphan it, so construction stops here.
			if (Handle != IntPtr.Zero)
				return;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null argument becomes a JNI null; otherwise the managed wrapper's handle is
				// passed.
				__args [0] = new JniArgumentValue ((layoutManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) layoutManager).Handle);
				__args [1] = new JniArgumentValue ((loadNextPage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) loadNextPage).Handle);
				// Creation is split into a start and a finish step so that SetHandle can bind the
				// new Java object to this peer in between. The local reference is handed over to
				// the peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroidx/recyclerview/widget/LinearLayoutManager;Lkotlin/jvm/functions/Function0;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroidx/recyclerview/widget/LinearLayoutManager;Lkotlin/jvm/functions/Function0;)V", this, __args);
			} finally {
				// Keeps both arguments reachable until the JNI call has returned, so their handles
				// are not released while Java still reads them.
				global::System.GC.KeepAlive (layoutManager);
				global::System.GC.KeepAlive (loadNextPage);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.news']/class[@name='PaginationController']/method[@name='isEnabled' and count(parameter)=0]"
		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.news']/class[@name='PaginationController']/method[@name='setEnabled' and count(parameter)=1 and parameter[1][@type='boolean']]"
		public unsafe bool Enabled {
			[global::Android.Runtime.Register ("isEnabled", "()Z", "")]
			get {
				// Nonvirtual call: the isEnabled defined on this Java class runs, not an override,
				// and the JNI boolean comes back as bool.
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isEnabled.()Z", this, null);
			}
			[global::Android.Runtime.Register ("setEnabled", "(Z)V", "")]
			set {
				// A one-slot argument array on the stack carries the new flag to setEnabled.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setEnabled.(Z)V", this, __args);
			}
		}
	}

	[global::Android.Runtime.Register ("ae/selvelia/sport/fragment/player/news/PlayerNewsFragment", DoNotGenerateAcw=true)]
	public sealed class PlayerNewsFragment : global::Messenger.Widgets.Android.Sport.Fragment.BaseFragment
	{
		/// <summary>
		/// Same kind of per-class cache, separate from PaginationController's.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/sport/fragment/player/news/PlayerNewsFragment", typeof (PlayerNewsFragment));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		internal PlayerNewsFragment (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.news']/class[@name='PlayerNewsFragment']/constructor[@name='PlayerNewsFragment' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe PlayerNewsFragment ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;
			// There are no constructor arguments, so null is passed for the argument array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.sport.fragment.player.news']/class[@name='PlayerNewsFragment']/method[@name='getLayoutId' and count(parameter)=0]"
		protected override unsafe int LayoutId {
			[global::Android.Runtime.Register ("getLayoutId", "()I", "")]
			get {
				// Invoked through virtual dispatch, so the layout ID comes from whichever
				// getLayoutId the Java object's class implements.
				return _members.InstanceMethods.InvokeAbstractInt32Method ("getLayoutId.()I", this, null);
			}
		}
	}
}
