/*
 * Binds the Java interface ae/selvelia/shared/digest/ExternalAppBarController into the
 * Messenger.Widgets.Android.Shared.Digest namespace as two parameterless commands, hideAppBar and
 * showAppBar.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Messenger.Widgets.Android.Shared.Digest
{
	/// <summary>
	/// Java implementations are wrapped by the named invoker; both methods take nothing and return
	/// void.
	/// </summary>
	[global::Android.Runtime.Register ("ae/selvelia/shared/digest/ExternalAppBarController", "", "Messenger.Widgets.Android.Shared.Digest.IExternalAppBarControllerInvoker")]
	public interface IExternalAppBarController : IJavaObject {

		[global::Android.Runtime.Register ("hideAppBar", "()V", "GetHideAppBarHandler:Messenger.Widgets.Android.Shared.Digest.IExternalAppBarControllerInvoker, Messenger.Widgets.Android.Shared")]
		void HideAppBar ();

		[global::Android.Runtime.Register ("showAppBar", "()V", "GetShowAppBarHandler:Messenger.Widgets.Android.Shared.Digest.IExternalAppBarControllerInvoker, Messenger.Widgets.Android.Shared")]
		void ShowAppBar ();
	}
}
