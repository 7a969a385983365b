/*
 * Exposes the Java RecyclerView adapter class DigestNewsAdapter and its nested Companion class to
 * managed code. Every constructor, property and method forwards to the matching Java member
 * through the shared static _members table. That table is keyed by Java name and JNI signature
 * strings, which must match the Java class exactly. Constructors create the Java object and bind
 * it to the new managed wrapper. Properties read and write the item list and three Kotlin
 * Function1 callbacks. OnCreateViewHolder, OnBindViewHolder and ItemCount dispatch virtually, so
 * the Java implementation answers RecyclerView's calls.
 */
using System;
using Android.Runtime;

namespace Messenger.Widgets.Android.News.Fragment.Digest
{

	[global::Android.Runtime.RegisterAttribute("ae/selvelia/news/fragment/digest/DigestNewsAdapter", DoNotGenerateAcw=true)]
	public sealed partial class DigestNewsAdapter : global::AndroidX.RecyclerView.Widget.RecyclerView.Adapter {
		/// <summary>
		/// JNI class handle of the Java DigestNewsAdapter; it hides the base adapter's class_ref so
		/// references to this type resolve against this class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this type's member table, so inherited plumbing uses the
		/// DigestNewsAdapter class and not the base adapter's.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold values come from _members, so the reported Java class and managed type
		/// always describe the same pair.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists; transfer says whether this wrapper takes
		/// over the given reference.
		/// </summary>
		internal DigestNewsAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Created once per type. Every JNI call in this class finds its method by id string
		/// through this object, so the class name here must match the Register attribute on the
		/// class.
		/// </summary>
		static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/digest/DigestNewsAdapter", typeof (DigestNewsAdapter));

		/// <summary>
		/// Values of the Java constants VIEW_TYPE_FOOTER and VIEW_TYPE_ITEM. Because they are
		/// const, managed callers compile the numbers in, so a change on the Java side needs a
		/// rebuild of those callers too.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("VIEW_TYPE_FOOTER")]
		public const int ViewTypeFooter = (int) 0;
		[global::Android.Runtime.RegisterAttribute ("VIEW_TYPE_ITEM")]
		public const int ViewTypeItem = (int) 1;

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/constructor[@name='DigestNewsAdapter' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe DigestNewsAdapter () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime is building this wrapper for an existing
			// Java object; returning here avoids creating a second Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The order matters. StartCreateInstance allocates the Java object, SetHandle makes
			// this wrapper own the local reference, and only then does FinishCreateInstance run
			// the ()V constructor. That way the Java object is already tied to this wrapper while
			// its constructor runs.
			global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/constructor[@name='DigestNewsAdapter' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register (".ctor", "(Landroid/view/View;)V", "")]
		public unsafe DigestNewsAdapter (global::Android.Views.View footer) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One JNI argument slot on the stack; a null footer is passed as a Java null
				// reference.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((footer == null) ? IntPtr.Zero : ((global::Java.Lang.Object) footer).Handle);
				global::Java.Interop.JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Landroid/view/View;)V", this.GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/view/View;)V", this, __args);
			} finally {
				// Only footer's raw handle travels through JNI. This keeps the managed object, and
				// with it the handle, alive until the Java constructor has returned or thrown.
				global::System.GC.KeepAlive (footer);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='getItemCount' and count(parameter)=0]"
		public override unsafe int ItemCount {
			[Register ("getItemCount", "()I", "")]
			get {
				const string __id = "getItemCount.()I";
				
				// Dispatched virtually, so the count comes from whichever Java class implements
				// getItemCount for this object.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='getItems' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::AE.Selvelia.Shared.UI.News.NewsAdapterItem> Items {
			[Register ("getItems", "()Ljava/util/List;", "")]
			get {
				const string __id = "getItems.()Ljava/util/List;";
				
				// Non-virtual call to DigestNewsAdapter's own getItems. TransferLocalRef hands the
				// returned local reference to the JavaList wrapper, so no separate delete is
				// needed.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JavaList<global::AE.Selvelia.Shared.UI.News.NewsAdapterItem>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setItems", "(Ljava/util/List;)V", "")]
			set {
				const string __id = "setItems.(Ljava/util/List;)V";
				// Converts value into a Java list local reference. The setter owns it and deletes
				// it in the finally block, even when setItems throws.
				IntPtr native_value = global::Android.Runtime.JavaList<global::AE.Selvelia.Shared.UI.News.NewsAdapterItem>.ToLocalJniHandle (value);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='getOnChannelClickListener' and count(parameter)=0]"
		public unsafe global::Kotlin.Jvm.Functions.IFunction1? OnChannelClickListener {
			[Register ("getOnChannelClickListener", "()Lkotlin/jvm/functions/Function1;", "")]
			get {
				const string __id = "getOnChannelClickListener.()Lkotlin/jvm/functions/Function1;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Wraps the returned Java Function1 in its managed peer; a null Java result gives
				// null.
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setOnChannelClickListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
			set {
				const string __id = "setOnChannelClickListener.(Lkotlin/jvm/functions/Function1;)V";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// A null value is sent as a Java null reference, so assigning null passes null
					// to setOnChannelClickListener.
					__args [0] = new global::Java.Interop.JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='getOnClickListener' and count(parameter)=0]"
		public unsafe global::Kotlin.Jvm.Functions.IFunction1? OnClickListener {
			[Register ("getOnClickListener", "()Lkotlin/jvm/functions/Function1;", "")]
			get {
				const string __id = "getOnClickListener.()Lkotlin/jvm/functions/Function1;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same marshalling as OnChannelClickListener, bound to getOnClickListener and
				// setOnClickListener instead.
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setOnClickListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
			set {
				const string __id = "setOnClickListener.(Lkotlin/jvm/functions/Function1;)V";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='getOnShareClickListener' and count(parameter)=0]"
		public unsafe global::Kotlin.Jvm.Functions.IFunction1? OnShareClickListener {
			[Register ("getOnShareClickListener", "()Lkotlin/jvm/functions/Function1;", "")]
			get {
				const string __id = "getOnShareClickListener.()Lkotlin/jvm/functions/Function1;";
				
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Same marshalling again, bound to getOnShareClickListener and
				// setOnShareClickListener.
				return global::Java.Lang.Object.GetObject<global::Kotlin.Jvm.Functions.IFunction1> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setOnShareClickListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
			set {
				const string __id = "setOnShareClickListener.(Lkotlin/jvm/functions/Function1;)V";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='onBindViewHolder' and count(parameter)=2 and parameter[1][@type='androidx.recyclerview.widget.RecyclerView.ViewHolder'] and parameter[2][@type='int']]"
		[Register ("onBindViewHolder", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V", "")]
		public override unsafe void OnBindViewHolder (global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
		{
			const string __id = "onBindViewHolder.(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// holder crosses as a handle, or Java null; position is passed unchanged as a JNI
				// int.
				__args [0] = new global::Java.Interop.JniArgumentValue ((holder == null) ? IntPtr.Zero : ((global::Java.Lang.Object) holder).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (position);
				// Virtual dispatch lets the Java implementation bind the row for this position.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (holder);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='ae.selvelia.news.fragment.digest']/class[@name='DigestNewsAdapter']/method[@name='onCreateViewHolder' and count(parameter)=2 and parameter[1][@type='android.view.ViewGroup'] and parameter[2][@type='int']]"
		[Register ("onCreateViewHolder", "(Landroid/view/ViewGroup;I)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;", "")]
		public override unsafe global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder (global::Android.Views.ViewGroup parent, int viewType)
		{
			const string __id = "onCreateViewHolder.(Landroid/view/ViewGroup;I)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new global::Java.Interop.JniArgumentValue ((parent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) parent).Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (viewType);
				// viewType is forwarded unchanged as an int. The holder's local reference returned
				// by Java is handed to its managed ViewHolder peer, and a null result gives null.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps parent reachable until the Java call has returned, since only its handle
				// was passed.
				global::System.GC.KeepAlive (parent);
			}
		}
		
		[global::Android.Runtime.Register ("ae/selvelia/news/fragment/digest/DigestNewsAdapter$Companion", DoNotGenerateAcw=true)]
public sealed partial class Companion : global::Java.Lang.Object {
			/// <summary>
			/// Companion repeats the outer wrapper's plumbing against the Java class
			/// DigestNewsAdapter$Companion; it exposes no members beyond the wrapping constructor.
			/// </summary>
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

			internal Companion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Separate member table keyed by the nested Java name, written with its $ separator.
			/// </summary>
			static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/fragment/digest/DigestNewsAdapter$Companion", typeof (Companion));

	
		}
	}
}
