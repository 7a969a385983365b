/*
 * Exposes a Java ConstraintLayout subclass to .NET. Each constructor builds the Java view through
 * JNI, and the properties and Clear forward to its Java methods by name and signature. Two Kotlin
 * one-argument function callbacks can be read and replaced. The search text and text watcher are
 * read-only and are fetched from Java on each access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using AE.Selvelia.Shared.Utils;
using Java.Interop;
using Kotlin.Jvm.Functions;
using System;

namespace AE.Selvelia.Sport.UI.Widget
{
	[Register("ae/selvelia/sport/ui/widget/SearchWithImeSearch", DoNotGenerateAcw = true)]
	public sealed class SearchWithImeSearch : AndroidX.ConstraintLayout.Widget.ConstraintLayout
	{
		/// <summary>
		/// Holds the Java class and the cached method IDs used by all members, so the class name
		/// must match the Java class.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/sport/ui/widget/SearchWithImeSearch", typeof(SearchWithImeSearch));

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Runtime entry point for wrapping an existing Java view without constructing a new one.
		/// </summary>
		internal SearchWithImeSearch(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SearchWithImeSearch(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the runtime is binding this peer to a view that
			// Java created, so no second Java object is made.
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Landroid/content/Context;)V";
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(context?.Handle ?? IntPtr.Zero);
				// SetHandle attaches the new object's local reference to this peer before
				// FinishCreateInstance completes construction with the same arguments.
				var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				// Keeps context safe from finalization until JNI has finished using its handle.
				GC.KeepAlive(context);
			}
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SearchWithImeSearch(Context context, IAttributeSet? attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(context?.Handle ?? IntPtr.Zero);
				args[1] = new JniArgumentValue(attrs?.Handle ?? IntPtr.Zero);
				var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				GC.KeepAlive(context);
				GC.KeepAlive(attrs);
			}
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe SearchWithImeSearch(Context context, IAttributeSet? attrs, int defStyle) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(context?.Handle ?? IntPtr.Zero);
				args[1] = new JniArgumentValue(attrs?.Handle ?? IntPtr.Zero);
				// defStyle is a plain int and needs no KeepAlive.
				args[2] = new JniArgumentValue(defStyle);
				var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				GC.KeepAlive(context);
				GC.KeepAlive(attrs);
			}
		}

		public unsafe Kotlin.Jvm.Functions.IFunction1? QueryListener
		{
			[Register("getQueryListener", "()Lkotlin/jvm/functions/Function1;", "")]
			get
			{
				// Each read calls the Java getQueryListener. GetObject reuses a managed peer
				// already bound to the returned handle or wraps it, and returns null for a null
				// reference.
				var reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getQueryListener.()Lkotlin/jvm/functions/Function1;", this, null);
				return Java.Lang.Object.GetObject<Kotlin.Jvm.Functions.IFunction1>(reference.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setQueryListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
			set
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					// A null value is sent as a zero handle, so the Java setter receives null.
					args[0] = new JniArgumentValue(value?.Handle ?? IntPtr.Zero);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod("setQueryListener.(Lkotlin/jvm/functions/Function1;)V", this, args);
				}
				finally
				{
					// Keeps value alive while the Java call is still using its handle.
					GC.KeepAlive(value);
				}
			}
		}

		public unsafe Kotlin.Jvm.Functions.IFunction1? QueryTextChangeListener
		{
			[Register("getQueryTextChangeListener", "()Lkotlin/jvm/functions/Function1;", "")]
			get
			{
				// Follows the same pattern as QueryListener, using the separate
				// getQueryTextChangeListener and setQueryTextChangeListener Java methods.
				var reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getQueryTextChangeListener.()Lkotlin/jvm/functions/Function1;", this, null);
				return Java.Lang.Object.GetObject<Kotlin.Jvm.Functions.IFunction1>(reference.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setQueryTextChangeListener", "(Lkotlin/jvm/functions/Function1;)V", "")]
			set
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(value?.Handle ?? IntPtr.Zero);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod("setQueryTextChangeListener.(Lkotlin/jvm/functions/Function1;)V", this, args);
				}
				finally
				{
					GC.KeepAlive(value);
				}
			}
		}

		public unsafe string SearchText
		{
			[Register("getSearchText", "()Ljava/lang/String;", "")]
			get
			{
				var reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getSearchText.()Ljava/lang/String;", this, null);
				// GetString converts the returned Java string to a .NET string, and with
				// TransferLocalRef it releases the local reference.
				return JNIEnv.GetString(reference.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		public unsafe AbstractTextWatcher TextWatcher
		{
			[Register("getTextWatcher", "()Lae/selvelia/shared/utils/AbstractTextWatcher;", "")]
			get
			{
				// Returns the Java side's watcher, wrapped as AbstractTextWatcher. The Java method
				// is reached nonvirtually by its exact signature.
				var reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getTextWatcher.()Lae/selvelia/shared/utils/AbstractTextWatcher;", this, null);
				return Java.Lang.Object.GetObject<AbstractTextWatcher>(reference.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[Register("clear", "()V", "")]
		public unsafe void Clear()
		{
			// Calls the Java clear() with no arguments. Any effect on the text or listeners
			// happens on the Java side.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod("clear.()V", this, null);
		}
	}
}
