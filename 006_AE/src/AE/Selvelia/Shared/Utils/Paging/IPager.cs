/*
 * Binds the Java interface ae/selvelia/shared/utils/paging/Pager, generic in TData, as four
 * parameterless commands that return nothing.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace AE.Selvelia.Shared.Utils.Paging
{
	/// <summary>
	/// TData is erased here, so one IPager type serves every data type; each method maps to the
	/// Java method of the same name with signature ()V.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/utils/paging/Pager", "", "AE.Selvelia.Shared.Utils.Paging.IPagerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"TData", })]
	public interface IPager : IJavaObject {

		[global::Android.Runtime.Register ("loadNextPage", "()V", "GetLoadNextPageHandler:AE.Selvelia.Shared.Utils.Paging.IPagerInvoker, Messenger.Widgets.Android.Shared")]
		void LoadNextPage ();

		[global::Android.Runtime.Register ("refresh", "()V", "GetRefreshHandler:AE.Selvelia.Shared.Utils.Paging.IPagerInvoker, Messenger.Widgets.Android.Shared")]
		void Refresh ();

		[global::Android.Runtime.Register ("reload", "()V", "GetReloadHandler:AE.Selvelia.Shared.Utils.Paging.IPagerInvoker, Messenger.Widgets.Android.Shared")]
		void Reload ();

		[global::Android.Runtime.Register ("retry", "()V", "GetRetryHandler:AE.Selvelia.Shared.Utils.Paging.IPagerInvoker, Messenger.Widgets.Android.Shared")]
		void Retry ();
	}
}
