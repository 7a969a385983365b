/*
 * Wraps a Java RecyclerView adapter class so managed code can drive it through JNI, and lets Java
 * call back into managed overrides. Managed calls go through the static _members table, which
 * finds each Java method by name and signature. Java callbacks arrive at the static n_ methods,
 * which look up the managed object for the Java instance and call its virtual member. Each
 * callback delegate is built on first request by the Get…Handler method that its Register
 * attribute names, then cached in a static field. BaseAdapterInvoker is used when an existing Java
 * instance of the abstract class needs a managed object, and it forwards the abstract adapter
 * methods to Java.
 */
using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Java.Interop;

namespace AE.Selvelia.News.Arch.Adapter
{
    [Register("ae/selvelia/news/arch/adapter/BaseAdapter", DoNotGenerateAcw = true)]
    [JavaTypeParameters(new string[] { "VM extends ae.selvelia.news.arch.adapter.BaseAdapterItem", "VH extends ae.selvelia.news.arch.adapter.BaseViewHolder2<VM>" })]
    public abstract unsafe class BaseAdapter : RecyclerView.Adapter
    {
        // One member table for this class, keyed by its Java class name; every property and method
        // below finds its Java method through it.
        static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/arch/adapter/BaseAdapter", typeof(BaseAdapter));

        // Cached callback delegates: null until their handler method is first called, then reused
        // for every later callback.
        static Delegate cb_getItemCount;
        static Delegate cb_onBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_I;
        static Delegate cb_onViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_;

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        public override JniPeerMembers JniPeerMembers => _members;

        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected override Type ThresholdType => _members.ManagedPeerType;

        // Wraps a Java object that already exists; transfer says whether this wrapper takes over
        // the given JNI reference or only borrows it.
        protected BaseAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public BaseAdapter() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A derived constructor may already have set a handle; returning here keeps a second
            // Java object from being created.
            if (Handle != IntPtr.Zero)
            {
                return;
            }
            // StartCreateInstance makes a Java object for the runtime type of this instance,
            // SetHandle binds its local reference to this wrapper and takes ownership of it, and
            // only then does FinishCreateInstance run the Java "()V" constructor.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        // Returns the delegate Java uses to reach n_GetItemCount, creating it once and caching it
        // in cb_getItemCount.
        static Delegate GetGetItemCountHandler()
        {
            if (cb_getItemCount == null)
            {
                cb_getItemCount = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetItemCount));
            }
            return cb_getItemCount;
        }

        // Entry point from Java: gets the managed wrapper for native__this without taking its
        // reference and returns its ItemCount, so a managed override answers Java's call.
        static int n_GetItemCount(IntPtr jnienv, IntPtr native__this)
        {
            var adapter = Java.Lang.Object.GetObject<BaseAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return adapter.ItemCount;
        }

        public override int ItemCount
        {
            [Register("getItemCount", "()I", "GetGetItemCountHandler")]
            get
            {
                // Virtual call, so an override in a Java subclass answers.
                return _members.InstanceMethods.InvokeVirtualInt32Method("getItemCount.()I", this, null);
            }
        }

        public unsafe System.Collections.IList Items
        {
            [Register("getItems", "()Ljava/util/List;", "")]
            get
            {
                // Nonvirtual call, so this Java class's getItems runs even if a subclass overrides
                // it; JavaList takes ownership of the returned local reference.
                JniObjectReference reference = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getItems.()Ljava/util/List;", this, null);
                return JavaList.FromJniHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setItems", "(Ljava/util/List;)V", "")]
            set
            {
                // The managed list becomes a Java list local reference. The finally block deletes
                // that reference after the call, and GC.KeepAlive keeps value reachable until the
                // call returns.
                IntPtr native_value = JavaList.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeNonvirtualVoidMethod("setItems.(Ljava/util/List;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                    GC.KeepAlive(value);
                }
            }
        }

        // Lazily creates and caches the delegate through which Java calls n_OnBindViewHolder….
        static Delegate GetOnBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_IHandler()
        {
            if (cb_onBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_I == null)
            {
                cb_onBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLI_V(n_OnBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_I));
            }
            return cb_onBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_I;
        }

        // The adapter and holder are looked up from existing Java references without taking
        // ownership. The holder comes back as a plain Java.Lang.Object, which matches the
        // parameter type of OnBindViewHolder below.
        static void n_OnBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_I(IntPtr jnienv, IntPtr native__this, IntPtr native_holder, int position)
        {
            var adapter = Java.Lang.Object.GetObject<BaseAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var holder = Java.Lang.Object.GetObject<Java.Lang.Object>(native_holder, JniHandleOwnership.DoNotTransfer);
            adapter.OnBindViewHolder(holder, position);
        }

        [Register("onBindViewHolder", "(Lae/selvelia/news/arch/adapter/BaseViewHolder2;I)V", "GetOnBindViewHolder_Lae_selvelia_news_arch_adapter_BaseViewHolder2_IHandler")]
        public virtual unsafe void OnBindViewHolder(Java.Lang.Object holder, int position)
        {
            // The holder becomes a local reference that the finally block deletes; position is
            // passed unchanged to the Java method that expects a BaseViewHolder2.
            IntPtr native_holder = JNIEnv.ToLocalJniHandle(holder);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_holder);
                args[1] = new JniArgumentValue(position);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onBindViewHolder.(Lae/selvelia/news/arch/adapter/BaseViewHolder2;I)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_holder);
                GC.KeepAlive(holder);
            }
        }

        // Lazily creates and caches the delegate through which Java calls
        // n_OnViewDetachedFromWindow….
        static Delegate GetOnViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_Handler()
        {
            if (cb_onViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_ == null)
            {
                cb_onViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_));
            }
            return cb_onViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_;
        }

        // Same lookup as the bind callback, with the holder as the only argument.
        static void n_OnViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_(IntPtr jnienv, IntPtr native__this, IntPtr native_holder)
        {
            var adapter = Java.Lang.Object.GetObject<BaseAdapter>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var holder = Java.Lang.Object.GetObject<Java.Lang.Object>(native_holder, JniHandleOwnership.DoNotTransfer);
            adapter.OnViewDetachedFromWindow(holder);
        }

        [Register("onViewDetachedFromWindow", "(Lae/selvelia/news/arch/adapter/BaseViewHolder2;)V", "GetOnViewDetachedFromWindow_Lae_selvelia_news_arch_adapter_BaseViewHolder2_Handler")]
        public virtual unsafe void OnViewDetachedFromWindow(Java.Lang.Object holder)
        {
            // Same reference handling as OnBindViewHolder: a local reference is created, then
            // deleted in finally.
            IntPtr native_holder = JNIEnv.ToLocalJniHandle(holder);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(native_holder);
                _members.InstanceMethods.InvokeVirtualVoidMethod("onViewDetachedFromWindow.(Lae/selvelia/news/arch/adapter/BaseViewHolder2;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_holder);
                GC.KeepAlive(holder);
            }
        }
    }

    /// <summary>
    /// Managed object for a Java instance whose class is the abstract BaseAdapter. It is registered
    /// under the same Java class name and forwards the abstract RecyclerView.Adapter methods to
    /// Java.
    /// </summary>
    [Register("ae/selvelia/news/arch/adapter/BaseAdapter", DoNotGenerateAcw = true)]
    internal class BaseAdapterInvoker : BaseAdapter
    {
        /// <summary>
        /// Its own member table, keyed to the invoker type but naming the same Java class.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("ae/selvelia/news/arch/adapter/BaseAdapter", typeof(BaseAdapterInvoker));

        public BaseAdapterInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        protected override Type ThresholdType => _members.ManagedPeerType;

        [Register("onBindViewHolder", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V", "GetOnBindViewHolder_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_IHandler")]
        public override unsafe void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // Passes the holder's existing handle, or IntPtr.Zero for null. No new reference
                // is made, so none is deleted; KeepAlive only keeps holder reachable during the
                // call.
                args[0] = new JniArgumentValue(holder == null ? IntPtr.Zero : holder.Handle);
                args[1] = new JniArgumentValue(position);
                _members.InstanceMethods.InvokeAbstractVoidMethod("onBindViewHolder.(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;I)V", this, args);
            }
            finally
            {
                GC.KeepAlive(holder);
            }
        }

        [Register("onCreateViewHolder", "(Landroid/view/ViewGroup;I)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;", "GetOnCreateViewHolder_Landroid_view_ViewGroup_IHandler")]
        public override unsafe RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(parent == null ? IntPtr.Zero : parent.Handle);
                args[1] = new JniArgumentValue(viewType);
                // Java returns a local reference to the new holder, and TransferLocalRef makes the
                // returned wrapper its owner.
                JniObjectReference reference = _members.InstanceMethods.InvokeAbstractObjectMethod("onCreateViewHolder.(Landroid/view/ViewGroup;I)Landroidx/recyclerview/widget/RecyclerView$ViewHolder;", this, args);
                return Java.Lang.Object.GetObject<RecyclerView.ViewHolder>(reference.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(parent);
            }
        }
    }
}
