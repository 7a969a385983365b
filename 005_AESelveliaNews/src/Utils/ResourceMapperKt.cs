/*
 * Exposes three static Java functions that each map a ChannelType to an int, plus a nested
 * WhenMappings type that carries only the peer plumbing. Each method passes the ChannelType's
 * handle to its Java static method and returns the int result unchanged, so the mapping itself is
 * done entirely in Java. The class is sealed and has only an internal handle constructor, so it
 * acts as a holder for these static calls.
 */
using Android.Runtime;
using Java.Interop;
using System;
using AE.Selvelia.News.DB.Channel;

namespace AE.Selvelia.News.Utils
{
	[Register("ae/selvelia/news/utils/ResourceMapperKt", DoNotGenerateAcw = true)]
	public sealed class ResourceMapperKt : Java.Lang.Object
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

		internal ResourceMapperKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/ResourceMapperKt", typeof (ResourceMapperKt));


		/// <summary>
		/// Has only an internal handle constructor and no methods, so managed code can hold it only
		/// when the runtime wraps one from Java.
		/// </summary>
		[Register("ae/selvelia/news/utils/ResourceMapperKt$WhenMappings", DoNotGenerateAcw = true)]
		public sealed class WhenMappings : Java.Lang.Object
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

			internal WhenMappings (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("ae/selvelia/news/utils/ResourceMapperKt$WhenMappings", typeof (WhenMappings));

		}

		/// <summary>
		/// The id string must match the Java method name geRecommendedStringResource exactly,
		/// spelling included, or the JNI method lookup fails.
		/// </summary>
		[Register ("geRecommendedStringResource", "(Lae/selvelia/news/db/channel/ChannelType;)I", "")]
		public static unsafe int GeRecommendedStringResource (AE.Selvelia.News.DB.Channel.ChannelType obj)
		{
			const string __id = "geRecommendedStringResource.(Lae/selvelia/news/db/channel/ChannelType;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null ChannelType is sent as a null Java reference, and the int returned then
				// depends wholly on the Java method.
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((Java.Lang.Object) obj).Handle);
				// A primitive int comes back directly, so there is no returned reference to
				// release.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				// Keeps the ChannelType wrapper reachable until the static call has returned.
				GC.KeepAlive (obj);
			}
		}

		[Register ("getFilterResource", "(Lae/selvelia/news/db/channel/ChannelType;)I", "")]
		public static unsafe int GetFilterResource (AE.Selvelia.News.DB.Channel.ChannelType obj)
		{
			// Same pattern as the method above: the ChannelType handle goes in, and the Java int
			// comes back unchanged.
			const string __id = "getFilterResource.(Lae/selvelia/news/db/channel/ChannelType;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				GC.KeepAlive (obj);
			}
		}

		[Register ("getStringResource", "(Lae/selvelia/news/db/channel/ChannelType;)I", "")]
		public static unsafe int GetStringResource (AE.Selvelia.News.DB.Channel.ChannelType obj)
		{
			// Same pattern again, differing only in the Java method named by the id.
			const string __id = "getStringResource.(Lae/selvelia/news/db/channel/ChannelType;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((obj == null) ? IntPtr.Zero : ((Java.Lang.Object) obj).Handle);
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				GC.KeepAlive (obj);
			}
		}

	}
}
