/*
 * Exposes a Java class that implements IDataSource to managed code as an abstract wrapper. C# can
 * construct it from a Kotlin Function0 feed source, or adopt an existing Java instance by handle.
 * Both constructors bind the wrapper to one Java object through the shared static _members table,
 * which maps the JNI class name to the managed type for every lookup. When Java returns an
 * instance whose concrete type has no managed wrapper, the runtime builds
 * BaseFeedDataSourceInvoker instead, because the abstract base cannot be instantiated. The nested
 * WhenMappings type carries only the peer plumbing and exposes no methods.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Android.Runtime;
using AE.Selvelia.Shared.Utils.Paging;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using Java.Interop;
using Kotlin.Jvm.Functions;

namespace AE.Selvelia.News.Shared.Feed
{
	[Register("ae/selvelia/news/shared/feed/BaseFeedDataSource", DoNotGenerateAcw = true)]
	public abstract class BaseFeedDataSource : global::Java.Lang.Object, global::AE.Selvelia.Shared.Utils.Paging.IDataSource
	{
		internal static IntPtr class_ref
		{
			get => _members.JniPeerType.PeerReference.Handle;
		}

		public override JniPeerMembers JniPeerMembers
		{
			get => _members;
		}

		protected override IntPtr ThresholdClass
		{
			get => _members.JniPeerType.PeerReference.Handle;
		}

		protected override global::System.Type ThresholdType
		{
			get => _members.ManagedPeerType;
		}

		/// <summary>
		/// Used when a Java object already exists; transfer says whether the wrapper takes over the
		/// given reference or only borrows it.
		/// </summary>
		protected BaseFeedDataSource(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
		static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/shared/feed/BaseFeedDataSource", typeof(BaseFeedDataSource));

		[Register(".ctor", "(Lkotlin/jvm/functions/Function0;)V", "")]
		public unsafe BaseFeedDataSource(global::Kotlin.Jvm.Functions.IFunction0 feedSource) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java peer is already attached to this wrapper, so a
			// second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(Lkotlin/jvm/functions/Function0;)V";

			try
			{
				JniArgumentValue *__args = stackalloc JniArgumentValue[1];
				__args[0] = new JniArgumentValue((feedSource == null) ? IntPtr.Zero : ((global::Java.Lang.Object)(object)feedSource).Handle);
				// Passing the runtime type rather than typeof(BaseFeedDataSource) lets a managed
				// subclass be backed by its own Java class; a null feedSource is sent as a null
				// Java reference.
				var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
				// SetHandle turns the returned local reference into the wrapper's own reference
				// and binds it to this object; FinishCreateInstance is then called with the same
				// signature and arguments to complete creation.
				SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(__id, this, __args);
			}
			finally
			{
				// Keeps feedSource's managed wrapper reachable until the JNI calls have returned,
				// so its handle is not released mid-call.
				GC.KeepAlive(feedSource);
			}
		}

		/// <summary>
		/// Only an internal handle constructor exists, so managed code gets instances only when the
		/// runtime wraps one returned from Java.
		/// </summary>
		[Register("ae/selvelia/news/shared/feed/BaseFeedDataSource$WhenMappings", DoNotGenerateAcw = true)]
		public sealed class WhenMappings : global::Java.Lang.Object
		{
			internal static IntPtr class_ref
			{
				get => _members.JniPeerType.PeerReference.Handle;
			}

			public override JniPeerMembers JniPeerMembers
			{
				get => _members;
			}

			protected override IntPtr ThresholdClass
			{
				get => _members.JniPeerType.PeerReference.Handle;
			}

			protected override global::System.Type ThresholdType
			{
				get => _members.ManagedPeerType;
			}

			internal WhenMappings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/shared/feed/BaseFeedDataSource$WhenMappings", typeof(WhenMappings));

		}
	}

	/// <summary>
	/// Concrete wrapper the runtime creates through the handle constructor for Java instances of
	/// the abstract class; it adds no members and keeps the base class's ThresholdClass, overriding
	/// only the member table and threshold type.
	/// </summary>
	[Register("ae/selvelia/news/shared/feed/BaseFeedDataSource", DoNotGenerateAcw = true)]
	internal class BaseFeedDataSourceInvoker : BaseFeedDataSource
	{
		public BaseFeedDataSourceInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
		{
		}

		public override JniPeerMembers JniPeerMembers
		{
			get => _members;
		}

		protected override global::System.Type ThresholdType
		{
			get => _members.ManagedPeerType;
		}

		/// <summary>
		/// Registers the same JNI class name as the base but with the invoker type, so member
		/// lookups resolve against the invoker.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/shared/feed/BaseFeedDataSource", typeof(BaseFeedDataSourceInvoker));
	}
}
