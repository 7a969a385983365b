/*
 * Wraps a sealed Java subclass of RecyclerView.OnScrollListener that holds paging state: boolean
 * LastPage and Loading flags, an int PerPage and a Kotlin Function1 LoadMoreCallback. Each
 * property reads or writes that state through the Java getter or setter, so the values live only
 * in the Java object and every access is a JNI call. An instance is either created from a
 * LinearLayoutManager or wrapped by the runtime when Java returns one, as
 * PaginationKt.GetPagination does.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Java.Interop;
using Kotlin.Jvm.Functions;

namespace AE.Selvelia.News.Utils
{
	[Register("ae/selvelia/news/utils/RecyclerViewPaginationListener", DoNotGenerateAcw = true)]
	public sealed class RecyclerViewPaginationListener : RecyclerView.OnScrollListener
	{
		internal static IntPtr class_ref {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override JniPeerMembers JniPeerMembers {
			get => _members;
		}

		protected override IntPtr ThresholdClass {
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType {
			get => _members.ManagedPeerType;
		}

		/// <summary>
		/// Internal, so only the runtime uses it, to wrap listeners returned from Java, such as the
		/// one GetPagination returns.
		/// </summary>
		internal RecyclerViewPaginationListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/RecyclerViewPaginationListener", typeof (RecyclerViewPaginationListener));

		[Register (".ctor", "(Landroidx/recyclerview/widget/LinearLayoutManager;)V", "")]
		public unsafe RecyclerViewPaginationListener (LinearLayoutManager layoutManager) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached, so no second listener object is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Landroidx/recyclerview/widget/LinearLayoutManager;)V";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((layoutManager == null) ? IntPtr.Zero : ((global::Java.Lang.Object) layoutManager).Handle);
				// Because the class is sealed, GetType() is always RecyclerViewPaginationListener
				// here, so the Java class created is always the one named in _members.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps the layout manager's wrapper alive until the Java constructor has
				// returned, so its handle stays valid.
				GC.KeepAlive (layoutManager);
			}
		}


		/// <summary>
		/// The Nonvirtual calls go straight to the getter and setter declared on this Java class,
		/// skipping dispatch, which is sound because the sealed wrapper allows no managed override.
		/// </summary>
		public unsafe bool LastPage {
			[Register ("isLastPage", "()Z", "")] get {
				const string __id = "isLastPage.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setLastPage", "(Z)V", "")] set {
				const string __id = "setLastPage.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool crosses as a JNI boolean with no other conversion; the flag is stored
				// only on the Java side.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		public unsafe Kotlin.Jvm.Functions.IFunction1 LoadMoreCallback {
			[Register ("getLoadMoreCallback", "()Lkotlin/jvm/functions/Function1;", "")] get {
				const string __id = "getLoadMoreCallback.()Lkotlin/jvm/functions/Function1;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// A null Java callback comes back as null; otherwise the result is the managed
				// wrapper for that Function1 object.
				return Java.Lang.Object.GetObject<Kotlin.Jvm.Functions.IFunction1> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setLoadMoreCallback", "(Lkotlin/jvm/functions/Function1;)V", "")] set {
				const string __id = "setLoadMoreCallback.(Lkotlin/jvm/functions/Function1;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Assigning null passes a null reference to the Java setter.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the callback's wrapper reachable until the setter returns.
					GC.KeepAlive (value);
				}
			}
		}

		public unsafe bool Loading {
			[Register ("isLoading", "()Z", "")] get {
				const string __id = "isLoading.()Z";
				return _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			}
			[Register ("setLoading", "(Z)V", "")] set {
				const string __id = "setLoading.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// No range check is made here; any int, including zero or a negative value, goes to the
		/// Java setter unchanged.
		/// </summary>
		public unsafe int PerPage {
			[Register ("getPerPage", "()I", "")] get {
				const string __id = "getPerPage.()I";
				return _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
			}
			[Register ("setPerPage", "(I)V", "")] set {
				const string __id = "setPerPage.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

	}
}
