/*
 * Declares the managed side of the Java SkeletonScreen interface, which has two calls, Show and
 * Hide. A Java object that has no managed class is wrapped by the invoker type named in the
 * Register attribute.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Widget.Shimmer.Skeleton
{
	[global::Android.Runtime.Register ("ae/selvelia/shared/widget/shimmer/skeleton/SkeletonScreen", "", "AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreenInvoker")]
	public interface ISkeletonScreen : IJavaObject {

		/// <summary>
		/// The third argument names the handler method and the type the runtime uses to route a
		/// Java call to hide into a managed implementation; show below works the same way.
		/// </summary>
		[global::Android.Runtime.Register ("hide", "()V", "GetHideHandler:AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreenInvoker, Messenger.Widgets.Android.Shared")]
		void Hide ();

		[global::Android.Runtime.Register ("show", "()V", "GetShowHandler:AE.Selvelia.Shared.Widget.Shimmer.Skeleton.ISkeletonScreenInvoker, Messenger.Widgets.Android.Shared")]
		void Show ();
	}
}
