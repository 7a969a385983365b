/*
 * Exposes a Java view class, a FrameLayout subclass, to .NET. Each constructor builds the Java
 * object through JNI and binds it to this managed peer, and each property forwards to a Java
 * getter or setter by its JNI name and signature. The nested listener interface works in two
 * directions: IOnFavoriteClickListenerInvoker lets .NET call a listener written in Java, and
 * IOnFavoriteClickListenerImplementor is a Java object whose callbacks raise .NET delegates. The
 * AddToFavorites and RemoveFromFavroites events share one implementor, which the
 * OnFavoriteClickListener setter installs when the first handler is added and clears once neither
 * event has a handler left.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Java.Interop;
using System;

namespace AE.Selvelia.Sport.UI.Widget
{
	[Register("ae/selvelia/sport/ui/widget/FavoriteButton", DoNotGenerateAcw = true)]
	public sealed class FavoriteButton : Android.Widget.FrameLayout
	{
		/// <summary>
		/// Caches the Java class and the method IDs looked up by name and signature. Every
		/// constructor and property in the class goes through it, so the class name string must
		/// match the Java class exactly.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/sport/ui/widget/FavoriteButton", typeof(FavoriteButton));

		/// <summary>
		/// Weak handle to the implementor that both events share. EventHelper reads and replaces it
		/// by ref, so adding to either event reuses the installed implementor while it is still
		/// alive.
		/// </summary>
		private WeakReference? weakListenerImplementor;

		internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

		public override JniPeerMembers JniPeerMembers => _members;

		protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected override Type ThresholdType => _members.ManagedPeerType;

		/// <summary>
		/// Used by the runtime to wrap an existing Java object. The transfer value says whether
		/// this peer takes over the given JNI reference.
		/// </summary>
		internal FavoriteButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe FavoriteButton(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer already exists, as when the Java side created the
			// view and the runtime is building its managed counterpart. In that case a second Java
			// instance must not be made.
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Landroid/content/Context;)V";
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(context?.Handle ?? IntPtr.Zero);
				// Creation is split into Start and Finish around SetHandle so the new Java object
				// is tied to this peer before FinishCreateInstance completes it. TransferLocalRef
				// makes the peer take ownership of the local reference returned here.
				var reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
				SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance(signature, this, args);
			}
			finally
			{
				// Keeps context reachable until the JNI calls return, so finalization cannot
				// release its Java reference while its raw handle is still in args.
				GC.KeepAlive(context);
			}
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe FavoriteButton(Context context, IAttributeSet? attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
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
		public unsafe FavoriteButton(Context context, IAttributeSet? attrs, int defStyle) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;I)V";
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[3];
				args[0] = new JniArgumentValue(context?.Handle ?? IntPtr.Zero);
				args[1] = new JniArgumentValue(attrs?.Handle ?? IntPtr.Zero);
				// defStyle is passed to JNI as an int by value, so unlike context and attrs it
				// needs no KeepAlive below.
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

		public unsafe bool Favorite
		{
			// Both accessors call the Java getFavorite and setFavorite directly. The value lives
			// only on the Java side and nothing is cached in .NET.
			[Register("getFavorite", "()Z", "")]
			get => _members.InstanceMethods.InvokeNonvirtualBooleanMethod("getFavorite.()Z", this, null);
			[Register("setFavorite", "(Z)V", "")]
			set
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod("setFavorite.(Z)V", this, args);
			}
		}

		public unsafe IOnFavoriteClickListener? OnFavoriteClickListener
		{
			[Register("getOnFavoriteClickListener", "()Lae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener;", "")]
			get
			{
				var reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getOnFavoriteClickListener.()Lae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener;", this, null);
				// If a managed object is already bound to this handle, such as an implementor
				// installed by the events, GetObject returns it. Otherwise it wraps the Java
				// listener in an invoker, and a null reference gives null.
				return Java.Lang.Object.GetObject<IOnFavoriteClickListener>(reference.Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register("setOnFavoriteClickListener", "(Lae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener;)V", "")]
			set
			{
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					// A null listener is sent as a zero handle, which reaches Java as null.
					args[0] = new JniArgumentValue(value?.Handle ?? IntPtr.Zero);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod("setOnFavoriteClickListener.(Lae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener;)V", this, args);
				}
				finally
				{
					GC.KeepAlive(value);
				}
			}
		}

		/// <summary>
		/// Adding a handler creates the shared implementor on first use and installs it through the
		/// OnFavoriteClickListener setter. The handler is then combined into the implementor's add
		/// delegate.
		/// </summary>
		public event EventHandler? AddToFavorites
		{
			add => EventHelper.AddEventHandler<IOnFavoriteClickListener, IOnFavoriteClickListenerImplementor>(
				ref weakListenerImplementor,
				CreateListenerImplementor,
				listener => OnFavoriteClickListener = listener,
				implementor => implementor.OnAddToFavoritesHandler += value);
			// Removing drops the handler from the implementor. When IsEmpty reports that neither
			// delegate has handlers left, the Java listener is set back to null.
			remove => EventHelper.RemoveEventHandler<IOnFavoriteClickListener, IOnFavoriteClickListenerImplementor>(
				ref weakListenerImplementor,
				IOnFavoriteClickListenerImplementor.IsEmpty,
				listener => OnFavoriteClickListener = null,
				implementor => implementor.OnAddToFavoritesHandler -= value);
		}

		/// <summary>
		/// Shares weakListenerImplementor with AddToFavorites, so one Java listener serves both
		/// events. Removing every handler from only one event keeps the listener installed.
		/// </summary>
		public event EventHandler? RemoveFromFavroites
		{
			add => EventHelper.AddEventHandler<IOnFavoriteClickListener, IOnFavoriteClickListenerImplementor>(
				ref weakListenerImplementor,
				CreateListenerImplementor,
				listener => OnFavoriteClickListener = listener,
				implementor => implementor.OnRemoveFromFavroitesHandler += value);
			remove => EventHelper.RemoveEventHandler<IOnFavoriteClickListener, IOnFavoriteClickListenerImplementor>(
				ref weakListenerImplementor,
				IOnFavoriteClickListenerImplementor.IsEmpty,
				listener => OnFavoriteClickListener = null,
				implementor => implementor.OnRemoveFromFavroitesHandler -= value);
		}

		/// <summary>
		/// Passes this view as the sender, so every event the implementor raises reports the
		/// FavoriteButton as its source.
		/// </summary>
		private IOnFavoriteClickListenerImplementor CreateListenerImplementor()
		{
			return new IOnFavoriteClickListenerImplementor(this);
		}

		/// <summary>
		/// Maps the Java OnFavoriteClickListener interface. The third Register argument names the
		/// invoker used to wrap Java objects of this interface, and each method's connector names
		/// the static handler getter on that invoker.
		/// </summary>
		[Register("ae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener", "", "AE.Selvelia.Sport.UI.Widget.FavoriteButton/IOnFavoriteClickListenerInvoker")]
		public interface IOnFavoriteClickListener : IJavaObject, IDisposable, IJavaPeerable
		{
			[Register("onAddToFavorites", "()V", "GetOnAddToFavoritesHandler:AE.Selvelia.Sport.UI.Widget.FavoriteButton/IOnFavoriteClickListenerInvoker, Messenger.Widgets.Android.Sport")]
			void OnAddToFavorites();

			[Register("onRemoveFromFavroites", "()V", "GetOnRemoveFromFavroitesHandler:AE.Selvelia.Sport.UI.Widget.FavoriteButton/IOnFavoriteClickListenerInvoker, Messenger.Widgets.Android.Sport")]
			void OnRemoveFromFavroites();
		}

		/// <summary>
		/// Lets .NET call a listener object that is implemented in Java, invoking its methods
		/// through JNI.
		/// </summary>
		[Register("ae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener", DoNotGenerateAcw = true)]
		internal class IOnFavoriteClickListenerInvoker : Java.Lang.Object, IOnFavoriteClickListener
		{
			private static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/sport/ui/widget/FavoriteButton$OnFavoriteClickListener", typeof(IOnFavoriteClickListenerInvoker));

			private static Delegate? cb_onAddToFavorites;
			private static Delegate? cb_onRemoveFromFavroites;

			/// <summary>
			/// Global reference to the wrapped object's own runtime class, kept so method IDs can
			/// be looked up on it. Dispose releases it.
			/// </summary>
			private IntPtr class_ref;
			private IntPtr id_onAddToFavorites;
			private IntPtr id_onRemoveFromFavroites;

			private static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

			public override JniPeerMembers JniPeerMembers => _members;

			protected override IntPtr ThresholdClass => class_ref;

			protected override Type ThresholdType => _members.ManagedPeerType;

			/// <summary>
			/// Validate runs before the base constructor takes the handle, so a handle of the wrong
			/// Java type throws InvalidCastException instead of producing a wrapper.
			/// </summary>
			public IOnFavoriteClickListenerInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
			{
				// GetObjectClass returns a local reference. It is promoted to a global one for the
				// life of the invoker, and the local one is then deleted.
				IntPtr localClass = JNIEnv.GetObjectClass(Handle);
				class_ref = JNIEnv.NewGlobalRef(localClass);
				JNIEnv.DeleteLocalRef(localClass);
			}

			public static IOnFavoriteClickListener? GetObject(IntPtr handle, JniHandleOwnership transfer)
			{
				return Java.Lang.Object.GetObject<IOnFavoriteClickListener>(handle, transfer);
			}

			private static IntPtr Validate(IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
					throw new InvalidCastException(string.Format("Unable to convert instance of type '{0}' to type '{1}'.", JNIEnv.GetClassNameFromInstance(handle), "ae.selvelia.sport.ui.widget.FavoriteButton.OnFavoriteClickListener"));
				return handle;
			}

			/// <summary>
			/// Frees the class reference before base disposal. Zeroing it keeps a repeated Dispose
			/// from deleting it twice.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef(class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose(disposing);
			}

			/// <summary>
			/// The delegate is built once and cached in a static field. JNINativeWrapper wraps it
			/// so that exceptions are handled at the JNI boundary.
			/// </summary>
			private static Delegate GetOnAddToFavoritesHandler()
			{
				if (cb_onAddToFavorites == null)
					cb_onAddToFavorites = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnAddToFavorites));
				return cb_onAddToFavorites;
			}

			private static void n_OnAddToFavorites(IntPtr jnienv, IntPtr native__this)
			{
				// Java reaches this native method on an object that has a managed implementation,
				// and the call is forwarded to the managed OnAddToFavorites. DoNotTransfer is used
				// because the this-reference belongs to the JNI call.
				Java.Lang.Object.GetObject<IOnFavoriteClickListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OnAddToFavorites();
			}

			public void OnAddToFavorites()
			{
				// The method ID is looked up on the first call and cached on this instance.
				// OnRemoveFromFavroites below follows the same pattern.
				if (id_onAddToFavorites == IntPtr.Zero)
					id_onAddToFavorites = JNIEnv.GetMethodID(class_ref, "onAddToFavorites", "()V");
				JNIEnv.CallVoidMethod(Handle, id_onAddToFavorites);
			}

			private static Delegate GetOnRemoveFromFavroitesHandler()
			{
				if (cb_onRemoveFromFavroites == null)
					cb_onRemoveFromFavroites = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnRemoveFromFavroites));
				return cb_onRemoveFromFavroites;
			}

			private static void n_OnRemoveFromFavroites(IntPtr jnienv, IntPtr native__this)
			{
				Java.Lang.Object.GetObject<IOnFavoriteClickListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.OnRemoveFromFavroites();
			}

			public void OnRemoveFromFavroites()
			{
				if (id_onRemoveFromFavroites == IntPtr.Zero)
					id_onRemoveFromFavroites = JNIEnv.GetMethodID(class_ref, "onRemoveFromFavroites", "()V");
				JNIEnv.CallVoidMethod(Handle, id_onRemoveFromFavroites);
			}
		}

		/// <summary>
		/// Java object whose two callbacks raise .NET delegates. This is the listener that the
		/// events install.
		/// </summary>
		[Register("mono/ae/selvelia/sport/ui/widget/FavoriteButton_OnFavoriteClickListenerImplementor")]
		internal sealed class IOnFavoriteClickListenerImplementor : Java.Lang.Object, IOnFavoriteClickListener
		{
			private readonly object sender;

			public EventHandler? OnAddToFavoritesHandler;

			public EventHandler? OnRemoveFromFavroitesHandler;

			/// <summary>
			/// The Java object is created with its no-argument constructor. The base constructor
			/// takes the handle before FinishCreateInstance runs that constructor.
			/// </summary>
			public IOnFavoriteClickListenerImplementor(object sender)
				: base(JNIEnv.StartCreateInstance("mono/ae/selvelia/sport/ui/widget/FavoriteButton_OnFavoriteClickListenerImplementor", "()V", Array.Empty<JValue>()), JniHandleOwnership.TransferLocalRef)
			{
				JNIEnv.FinishCreateInstance(Handle, "()V", Array.Empty<JValue>());
				this.sender = sender;
			}

			public void OnAddToFavorites()
			{
				// With no handler attached the call does nothing. Otherwise the handlers receive
				// the stored sender and an empty EventArgs.
				OnAddToFavoritesHandler?.Invoke(sender, new EventArgs());
			}

			public void OnRemoveFromFavroites()
			{
				OnRemoveFromFavroitesHandler?.Invoke(sender, new EventArgs());
			}

			/// <summary>
			/// True only when both delegate fields are null, which is when the events remove the
			/// Java listener.
			/// </summary>
			internal static bool IsEmpty(IOnFavoriteClickListenerImplementor value)
			{
				return value.OnAddToFavoritesHandler == null && value.OnRemoveFromFavroitesHandler == null;
			}
		}
	}
}
